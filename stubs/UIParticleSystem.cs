// Stand-in for the asset-store script UIParticleSystem, written from the game's calls: a component
// that plays or stops its effect and tells whether it plays.
using UnityEngine;

public class UIParticleSystem : MonoBehaviour
{
    public bool isPlaying { get; private set; }

    public void Play() { isPlaying = true; }
    public void Stop() { isPlaying = false; }
}
