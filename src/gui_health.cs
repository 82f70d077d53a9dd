/*
 * Shows the player health bar by seeking the "all" animation to (100 - hitPoints) * length / 110.
 * For example, 70 hit points gives 30/110 of the clip, and 0 hit points reaches 100/110.
 */
using UnityEngine;

public class gui_health : MonoBehaviour
{
    private float health;
    private float anim;
    private float aika;
    private float kerroin;

    private GameObject healthAnimation;

    // Use this for initialization
    void Start()
    {
        healthAnimation = GameObject.Find("gui_health");
        kerroin = healthAnimation.animation["all"].clip.length / 110;

    }

    // Update is called once per frame
    void Update()
    {
        healthAnimation.animation.Play("all");
        health = PlayerHealth.hitPoints;
        anim = 100 - health;
        aika = kerroin * anim;
        healthAnimation.animation["all"].time = aika;
    }
}
