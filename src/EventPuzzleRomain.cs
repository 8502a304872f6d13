/*
 * Runs the same swap puzzle, configured per instance: pieces are found by the tag field, arrays
 * hold dimension entries, and vignette selects which BasRelief flag in PlayerPrefs marks this
 * puzzle as solved. Awake records the solved layout and shuffles only while that flag is 0, and
 * clickPiece ignores clicks once it is set, so a solved puzzle stays as it is. Solving it while
 * any objet flag is 0 shows message 107, reveals ObjetVignette, hands vignette to the Panier under
 * the canvas, plays audioOk and sets the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventPuzzleRomain : MonoBehaviour
{
    bool clickArrivee = true;

    Transform pieceDepart;
    Transform pieceArrivee;
    Vector3[] okPositions;
    /// <summary>
    /// Size of okPositions and of shuffle's buffer. It must be at least the number of tagged
    /// pieces.
    /// </summary>
    public int dimension;
    public string tag;

    public AudioSource audioOk;
    public AudioSource audioBad;
    public Canvas canvas;
    public string vignette;
    public Image ObjetVignette;

    /// <summary>
    /// Awake runs before any Start, so the layout is recorded and scrambled before other scripts
    /// begin.
    /// </summary>
    void Awake(){
        bool shuff = true;
        if(PlayerPrefs.GetInt("BasRelief1") != 0 && vignette == "3080"){
            shuff = false;
        }
        if(PlayerPrefs.GetInt("BasRelief2") != 0 && vignette == "3060"){
            shuff = false;
        }
        if(PlayerPrefs.GetInt("BasRelief3") != 0 && vignette == "3070"){
            shuff = false;
        }
        if(PlayerPrefs.GetInt("BasRelief4") != 0 && vignette == "3050"){
            shuff = false;
        }

        okPositions = new Vector3[dimension];
        int i = 0;
        // Records positions before the possible shuffle. On an already solved puzzle the pieces
        // are left unshuffled, so the recorded layout and the shown layout match.
        var listPiece = GameObject.FindGameObjectsWithTag(this.tag);
        foreach(var lp in listPiece){
            okPositions[i] = new Vector3(lp.transform.position.x,lp.transform.position.y,0);
            i++;
        }

        if(shuff){
            shuffle();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void shuffle(){
        Vector3[] positions = new Vector3[this.dimension];
        int i = 0;
        var listPiece = GameObject.FindGameObjectsWithTag(this.tag);
        foreach(var lp in listPiece){
            positions[i] = new Vector3(lp.transform.position.x,lp.transform.position.y,0);
            i++;
        }

        // Same in-place shuffle: each slot t swaps with a random slot from t to the end.
        for (int t = 0; t < positions.Length; t++)
        {
            Vector3 tmp = positions[t];
            int r = Random.Range(t, positions.Length);
            positions[t] = positions[r];
            positions[r] = tmp;
        }

        i=0;
        foreach(var lp in listPiece){
            lp.transform.position = new Vector3(positions[i].x,positions[i].y,0);
            i++;
        }

    }

    bool testOk(){
        bool ok = true;
        int i = 0;
        var listPiece = GameObject.FindGameObjectsWithTag(this.tag);
        foreach(var lp in listPiece){

            float posOkX = okPositions[i].x;
            float posOkY = okPositions[i].y;

            // Rescales from a 1920x1080 reference. For example, y 540 on a 720-high screen gives
            // ratio 2 and a target of 360. The check then allows a gap of 2 on each floored
            // coordinate.
            float ratioPosX = 1920.0f / posOkX;
            float ratioPosY = 1080.0f / posOkY;

            posOkX = Screen.width / ratioPosX;
            posOkY = Screen.height / ratioPosY;
            if( Mathf.FloorToInt(posOkX) > Mathf.FloorToInt(lp.transform.position.x) + 2 ||  Mathf.FloorToInt(posOkX) < Mathf.FloorToInt(lp.transform.position.x) - 2 ||
                Mathf.FloorToInt(posOkY) > Mathf.FloorToInt(lp.transform.position.y) + 2 ||  Mathf.FloorToInt(posOkY) < Mathf.FloorToInt(lp.transform.position.y) - 2){
                ok = false;
            }
            i++;
        }
        return ok;
    }


    public void clickPiece(string img){
        // Each check pairs one vignette with one flag, and any nonzero value blocks further
        // clicks.
        if(this.vignette == "3080" && PlayerPrefs.GetInt("BasRelief1") != 0){
            return;
        }
        if(this.vignette == "3060" && PlayerPrefs.GetInt("BasRelief2") != 0){
            return;
        }
        if(this.vignette == "3070" && PlayerPrefs.GetInt("BasRelief3") != 0){
            return;
        }
        if(this.vignette == "3050" && PlayerPrefs.GetInt("BasRelief4") != 0){
            return;
        }
        Transform piece = this.transform.Find(img);
        // Toggled before the null check, so a name that Find misses still counts as one click of
        // the pair.
        clickArrivee = !clickArrivee;
        
        if(clickArrivee){
            pieceArrivee = piece;
            if(pieceDepart != null && pieceArrivee != null && pieceArrivee != pieceDepart){

                // swap
                Vector3 tmp = pieceArrivee.position;
                pieceArrivee.position = pieceDepart.position;
                pieceDepart.position = tmp;

                if(testOk()){
                    if( PlayerPrefs.GetInt("objet1") != 0 &&
                        PlayerPrefs.GetInt("objet2") != 0 &&
                        PlayerPrefs.GetInt("objet3") != 0 &&
                        PlayerPrefs.GetInt("objet4") != 0){
                        // When all four objet flags are nonzero, no BasRelief flag is stored, so
                        // this puzzle stays playable.
                        Affiche.message(110,this.canvas.gameObject);
                        audioBad.Play();
                    }else{
                        Affiche.message(107,this.canvas.gameObject);
                        this.ObjetVignette.gameObject.SetActive(true);
                        // Expects the canvas to have a child named PanelPanier that carries a
                        // Panier component.
                        GameObject panier = this.canvas.transform.Find("PanelPanier").gameObject;
                        panier.GetComponent<Panier>().getObject(this.vignette);
                        audioOk.Play();
                        // Only a nonzero value matters here, because Awake and clickPiece test
                        // these flags with != 0.
                        if(this.vignette == "3080"){
                        PlayerPrefs.SetInt("BasRelief1",3050);
                        }
                        if(this.vignette == "3060"){
                            PlayerPrefs.SetInt("BasRelief2",3060);
                        }
                        if(this.vignette == "3070"){
                            PlayerPrefs.SetInt("BasRelief3",3070);
                        }
                        if(this.vignette == "3050"){
                            PlayerPrefs.SetInt("BasRelief4",3080);
                        }
                    }
                }

            }
        }else{
            pieceDepart = piece;
        }
    }

}
