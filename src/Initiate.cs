/*
 * Starts a scene change by creating an object named "Fader", handing its Fader component the
 * target scene, color and damping, then setting start.
 */
using UnityEngine;

public static class Initiate
{
    public static void Fade(string scene, Color col, float damp)
    {
        GameObject initiator = new GameObject();
        initiator.name = "Fader";
        initiator.AddComponent<Fader>();
        Fader fad = initiator.GetComponent<Fader>();
        fad.fadeDamp = damp;
        fad.fadeScene = scene;
        fad.fadeColor = col;
        fad.start = true;
    }
}
