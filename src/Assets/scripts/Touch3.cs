using UnityEngine;

// Pilotage à la manette : le stick dirige la caméra avec les mêmes réglages ; le tir reste à space (isgamepad)
public class Touch3 : Touch2 {

    void Update () {
        tourne(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
    }
}
