// Stand-in for the asset-store toast script SSTools, written from the game's calls: ShowMessage
// prints the toast and keeps it as the one on screen for its duration.
using UnityEngine;

public static class SSTools
{
    public enum Position { top }

    public enum Time { oneSecond = 1, twoSecond = 2, threeSecond = 3, sevenSecond = 7 }

    static string texte = "";
    static float fin;

    // The toast on screen now, or "" once its time is over.
    public static string message { get { return UnityEngine.Time.time < fin ? texte : ""; } }

    public static void ShowMessage(string msg, Position position, Time time)
    {
        texte = msg;
        fin = UnityEngine.Time.time + (int)time;
        System.Console.WriteLine("[toast] " + msg);
    }
}
