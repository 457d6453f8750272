/*
 * Moves the boss between preset positions. Each NextPhase call picks the next position and glides
 * there at the current height over 3 seconds. It then drops 26 units over 1 second and enables
 * that phase's attack component.
 */
using UnityEngine;
using System.Collections;

public class totemBoss : MonoBehaviour {

    public GameObject[] positions;
    public Totem2 t2;
    public Totem3 t3;
    public totem4 t4;
    int phase = 0;
    Vector3 nextpos;

    public void NextPhase()
    {
        ++phase;
        // The modulo wraps around; with 3 positions, phase 3 uses positions[0].
        nextpos = positions[phase % positions.Length].transform.position;
        nextpos.y = transform.position.y;
        StartCoroutine("moveToNext");
    }

    IEnumerator moveToNext()
    {
        Vector3 start = transform.position;
        float t = 0;
        while (t < 3)
        {
            t += Time.fixedDeltaTime;
            transform.position = Vector3.Lerp(start, nextpos, t / 3);
            yield return new WaitForFixedUpdate();
        }
        nextpos.y -= 26;
        start = transform.position;
        t = 0;
        while (t < 1)
        {
            t += Time.fixedDeltaTime;
            transform.position = Vector3.Lerp(start, nextpos, t);
            yield return new WaitForFixedUpdate();
        }
        // Phases above 3 enable nothing.
        switch (phase)
        {
            case 1:
                t2.enabled = true;
                break;
            case 2:
                t3.enabled = true;
                break;
            case 3:
                t4.enabled = true;
                break;
        }
    }
}
