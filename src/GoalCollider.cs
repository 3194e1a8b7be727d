/*
 * Reacts to the first object entering the goal trigger: it calls Sounds.PlayGolSound and
 * KibiceAnimation.GolaAnimation, then KickBall.GoalAquired. The goal flag blocks repeats until
 * Restart clears it.
 */
using UnityEngine;

public class GoalCollider : MonoBehaviour
{
    public static GoalCollider instance;
    public bool goal;

    public void Restart()
    {
        goal = false;
    }
    void OnTriggerEnter()
    {
        if (!goal)
        {
            Sounds.instance.PlayGolSound();
            KibiceAnimation.instance.GolaAnimation();
            goal = true;
            KickBall.instance.GoalAquired();
        }
    }
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
