/*
 * Creates a row of guard objects and animates them. Restart replaces all guards with a new row
 * centred on a given transform. Deffend makes each guard jump after a random delay, and Update
 * keeps idle clips playing at random speeds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GuardsController : MonoBehaviour
{
    public static GuardsController instance;
    List<Transform> Guards;
    public Transform GuardPrefab;

    /// <summary>
    /// Guards is created here, so Restart, Deffend or Update running before Start would find a null
    /// list.
    /// </summary>
    void Start()
    {
        instance = this;
        Guards = new List<Transform>();
    }
    public void Restart(int GuardsAmount, Transform guardsPosition)
    {
        foreach (Transform b in Guards)
        {
            Destroy(b.gameObject);
        }
        Guards.Clear();
        // Guards are spaced 1/8 unit apart along the shoot camera's left. Integer division centres
        // odd counts only: 3 guards give offsets -1, 0, 1, while 4 give -2, -1, 0, 1.
        Vector3 direction = -KickBall.instance.ShootCamera.transform.right / 8f;
        Vector3 StartPoint = guardsPosition.position - direction * (GuardsAmount / 2);
        for (int i = 0; i < GuardsAmount; i++)
        {
            Guards.Add(Instantiate(GuardPrefab, StartPoint + direction * i, Quaternion.identity) as Transform);
            Guards[Guards.Count - 1].parent = guardsPosition;
            Guards[Guards.Count - 1].localRotation = Quaternion.identity;
        }
    }
    public void Deffend()
    {
        foreach (Transform t in Guards)
        {
            StartCoroutine("PlayAnim", t.animation);
        }
    }
    public IEnumerator PlayAnim(Animation anim)
    {
        // The random 0–0.4 s delay staggers the jumps, and it runs in scaled time.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0, 0.4f));
        anim.CrossFade("jump");
    }

    void Update()
    {
        foreach (Transform t in Guards)
        {
            if (!t.animation.isPlaying)
            {
                int Anim = UnityEngine.Random.Range(1, 4);
                t.animation.Play("idle" + Anim);
                // The speed is set on the clip just started, between 0.75 and 1.25, so guards do
                // not idle in step.
                t.animation["idle" + Anim].speed = UnityEngine.Random.Range(0.75f, 1.25f);
            }
        }
    }
}
