/*
 * Runs a swap puzzle over the objects tagged PieceOfPuzzle. Start records each piece's position as
 * the solved layout and then scrambles the pieces. clickPiece takes clicks in pairs, swaps the two
 * named pieces and asks testOk whether every piece is back near its recorded spot. When the board
 * is solved, it either shows a message or hides the puzzle and sets a PlayerPrefs flag, depending
 * on four objet flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventPuzzle : MonoBehaviour
{
    /// <summary>
    /// Flipped on every click. Starting at true makes the first click pick the start piece and the
    /// second the target.
    /// </summary>
    bool clickArrivee = true;

    Transform pieceDepart;
    Transform pieceArrivee;
    Vector3[] okPositions;
    public AudioSource audioOk;
    public AudioSource audioBad;

    // Start is called before the first frame update
    void Start()
    {
        // Must run before shuffle, because these positions are the solved layout that testOk
        // checks against. The z coordinate is dropped to 0.
        okPositions = new Vector3[20];
        int i = 0;
        var listPiece = GameObject.FindGameObjectsWithTag("PieceOfPuzzle");
        foreach(var lp in listPiece){
            okPositions[i] = new Vector3(lp.transform.position.x,lp.transform.position.y,0);
            i++;
        }
        shuffle();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void shuffle(){
        Vector3[] positions = new Vector3[20];
        int i = 0;
        var listPiece = GameObject.FindGameObjectsWithTag("PieceOfPuzzle");
        foreach(var lp in listPiece){
            positions[i] = new Vector3(lp.transform.position.x,lp.transform.position.y,0);
            i++;
        }

        // In-place shuffle: Random.Range with int arguments excludes the maximum, so r lies in
        // t..Length-1 and each slot swaps with itself or a later slot.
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
        var listPiece = GameObject.FindGameObjectsWithTag("PieceOfPuzzle");
        foreach(var lp in listPiece){

            float posOkX = okPositions[i].x;
            float posOkY = okPositions[i].y;

            // Treats the recorded value as measured on 1920x1080 and rescales it to the current
            // screen. For example, x 960 on a 1280-wide screen gives ratio 2 and a target of 640.
            // A recorded 0 gives an infinite ratio and a target of 0.
            float ratioPosX = 1920.0f / posOkX;
            float ratioPosY = 1080.0f / posOkY;

            posOkX = Screen.width / ratioPosX;
            posOkY = Screen.height / ratioPosY;
            Debug.Log(Mathf.FloorToInt(posOkX) + " - "+Mathf.FloorToInt(lp.transform.position.x));
            Debug.Log(Mathf.FloorToInt(posOkY) + " - "+Mathf.FloorToInt(lp.transform.position.y));
            // A piece passes only when both floored coordinates are within 2 of the target. With
            // target 640, a piece at 642.7 floors to 642 and passes, while 643 fails.
            if( Mathf.FloorToInt(posOkX) > Mathf.FloorToInt(lp.transform.position.x) + 2 ||  Mathf.FloorToInt(posOkX) < Mathf.FloorToInt(lp.transform.position.x) - 2 ||
                Mathf.FloorToInt(posOkY) > Mathf.FloorToInt(lp.transform.position.y) + 2 ||  Mathf.FloorToInt(posOkY) < Mathf.FloorToInt(lp.transform.position.y) - 2){
                ok = false;
            }
            i++;
        }
        return ok;
    }


    public void clickPiece(string img){
        Debug.Log(img);
        // A name that Find misses gives null. That click is still used up by the toggle, but no
        // swap happens.
        Transform piece = this.transform.Find(img);
        clickArrivee = !clickArrivee;
        
        if(clickArrivee){
            pieceArrivee = piece;
            if(pieceDepart != null && pieceArrivee != null && pieceArrivee != pieceDepart){

                // swap
                Vector3 tmp = pieceArrivee.position;
                pieceArrivee.position = pieceDepart.position;
                pieceDepart.position = tmp;

                if(testOk()){
                    Debug.Log("Gagné !");
                    // Keys missing from PlayerPrefs read as 0, so a fresh save takes the else
                    // branch.
                    if( PlayerPrefs.GetInt("objet1") != 0 &&
                        PlayerPrefs.GetInt("objet2") != 0 &&
                        PlayerPrefs.GetInt("objet3") != 0 &&
                        PlayerPrefs.GetInt("objet4") != 0){
                        Affiche.message(110,this.transform.parent.parent.gameObject);
                        audioBad.Play();
                    }else{
                        this.gameObject.SetActive(false);
                        Affiche.message(91,this.transform.parent.parent.gameObject);
                        PlayerPrefs.SetInt("Balthazar", 1);
                    }
                }

            }
        }else{
            pieceDepart = piece;
        }
    }

    public void test(){
        int i=0;
        var listPiece = GameObject.FindGameObjectsWithTag("PieceOfPuzzle");
        foreach(var lp in listPiece){
            Debug.Log(lp.transform.position.x+","+lp.transform.position.y+" - "+okPositions[i].x+","+okPositions[i].y);
            i++;
        }

    }
}
