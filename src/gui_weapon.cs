/*
 * Shows the current weapon icon on the child Box010, starting with the fist texture.
 * changeWeapon(0) shows the fist, changeWeapon(1) shows the saw, and any other value leaves the
 * icon as it is.
 */
using UnityEngine;

public class gui_weapon : MonoBehaviour
{
    private Texture2D fist;
    private Texture2D saw;
    private GameObject textureplace;

    // Use this for initialization
    void Start()
    {
        textureplace = transform.Find("Box010").gameObject;
        fist = Resources.Load("gui_weapon_nyrkki_uvw") as Texture2D;
        saw = Resources.Load("gui_weapon_hoyrysaha_uvw") as Texture2D;
        textureplace.renderer.material.mainTexture = fist;

    }

    // Update is called once per frame
    void Update()
    {

    }
    void changeWeapon(int s)
    {
        if (s == 0)
        {
            textureplace.renderer.material.mainTexture = fist;

        }
        else if (s == 1)
        {
            textureplace.renderer.material.mainTexture = saw;
        }
    }
}
