/*
 * Shows the boss health bar by seeking the "all" animation to a point set by FSM_HHBoss.curHp.
 * kerroin is clip seconds per HP point out of 800, so the time is (800 - curHp) * kerroin; for
 * example, 600 HP gives a quarter of the clip.
 */
using UnityEngine;

public class gui_boss : MonoBehaviour
{
    private float health;
    private float anim;
    private float aika;
    private float kerroin;

    private GameObject bossAnimation;

    // Use this for initialization
    void Start()
    {
        bossAnimation = gameObject;
        kerroin = bossAnimation.animation["all"].clip.length / 800;

    }

    // Update is called once per frame
    void Update()
    {
        bossAnimation.animation.Play("all");
        health = FSM_HHBoss.curHp;
        anim = 800 - health;
        aika = kerroin * anim;
        bossAnimation.animation["all"].time = aika;
    }
}
