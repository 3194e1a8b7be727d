/*
 * Drives the goalkeeper model's animations. Restart shows or hides the keeper, and when given a
 * stage it also moves the keeper to that stage's pose. Defend picks a dive clip from the shot
 * direction, and Update plays a random idle clip whenever nothing is playing.
 */
using UnityEngine;

public class GoalKeeperController : MonoBehaviour
{
    public static GoalKeeperController instance;
    public Transform goalKeeper;

    void Start()
    {
        instance = this;
    }
    /// <summary>
    /// Uses a dead zone of ±0.1 on the shot's x component: x = 0.3 plays "rzutLewo1", x = -0.3
    /// plays "rzutPrawo1", and x = 0.05 plays "rekaGora". An inactive keeper does nothing.
    /// </summary>
    public void Defend(Vector3 shootDirection)
    {
        if (goalKeeper.gameObject.active)
        {
            if (shootDirection.x > 0.1f)
            {
                goalKeeper.animation.CrossFade("rzutLewo1");
                return;
            }
            if (shootDirection.x < -0.1f)
            {
                goalKeeper.animation.CrossFade("rzutPrawo1");
                return;
            }
            goalKeeper.animation.CrossFade("rekaGora");
        }
    }
    public void Restart(Stage stage)
    {
        if (stage.GoalKeeper)
        {
            goalKeeper.gameObject.SetActiveRecursively(true);
        }
        else
        {
            goalKeeper.gameObject.SetActiveRecursively(false);
        }
        goalKeeper.transform.position = stage.GoalKeeperPosition.position;
        goalKeeper.transform.rotation = stage.GoalKeeperPosition.rotation;
    }
    public void Restart(bool enabled)
    {
        if (enabled)
        {
            goalKeeper.gameObject.SetActiveRecursively(true);
        }
        else
        {
            goalKeeper.gameObject.SetActiveRecursively(false);
        }
    }

    void Update()
    {
        // Integer Random.Range(1, 4) yields 1, 2 or 3, so one of "idle1", "idle2" or "idle3"
        // starts once the previous clip ends.
        if (!goalKeeper.animation.isPlaying)
        {
            goalKeeper.animation.Play("idle" + Random.Range(1, 4).ToString());
        }
    }


}
