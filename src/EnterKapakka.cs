/*
 * Loads the scene named "kapakka" when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class EnterKapakka : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
         
            Application.LoadLevel("kapakka");
        }

    }
}
