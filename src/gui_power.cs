/*
 * Shows the power bar by seeking the "all" animation to Attack.hoyryVoima * length / 110. Unlike
 * the health and stamina bars, the time grows with the value itself rather than with 100 minus it.
 */
using UnityEngine;

public class gui_power : MonoBehaviour
{

    private float hoyryvoima;
    private float aika;
    private float kerroin;

    private GameObject powerAnimation;

    // Use this for initialization
    void Start()
    {
        powerAnimation = GameObject.Find("gui_power");
        kerroin = powerAnimation.animation["all"].clip.length / 110;

    }

    // Update is called once per frame
    void Update()
    {
        powerAnimation.animation.Play("all");
        hoyryvoima = Attack.hoyryVoima;
        aika = kerroin * hoyryvoima;
        powerAnimation.animation["all"].time = aika;
    }
}
