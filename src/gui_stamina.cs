/*
 * Shows the stamina bar by seeking the "all" animation to (100 - Attack.stamina) * length / 110.
 * For example, stamina 100 shows the start of the clip and 45 shows 55/110 of it.
 */
using UnityEngine;

public class gui_stamina : MonoBehaviour
{
    private static float stamina;
    private float anim;
    private float aika;
    private float kerroin;

    private GameObject staminaAnimation;

    // Use this for initialization
    void Start()
    {
        staminaAnimation = GameObject.Find("gui_stamina");
        kerroin = staminaAnimation.animation["all"].clip.length / 110;

    }

    // Update is called once per frame
    void Update()
    {
        staminaAnimation.animation.Play("all");
        stamina = Attack.stamina;
      
        anim = 100-stamina;
        aika = kerroin * anim;
        staminaAnimation.animation["all"].time = aika;
    }
}
