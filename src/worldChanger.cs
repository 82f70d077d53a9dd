/*
 * Glides this object to its current target at 10 units per second, snapping onto it within 0.1
 * units. The arrow keys step the target between objects named world plus a number from 1 to
 * MAAILMOJA.
 */
using UnityEngine;

public class worldChanger : MonoBehaviour {

    private Transform target;
    public int MAAILMOJA = 4;
    private float speed = 10f;
    private string targetworld = "world";
    private int worldcounter = 1;
    

    // Use this for initialization
    void Start() {
        // Starting on its own transform means the object has already arrived, so the first arrow
        // press is accepted at once.
        target = transform;
    }

    // Update is called once per frame
    void Update() {
        float dist = Vector3.Distance(target.position, transform.position);
        Vector3 dir = target.transform.position - transform.position;
        dir.Normalize();

        float distThisFrame = speed * Time.deltaTime;

        transform.position = transform.position + (dir * distThisFrame);
        if (dist < 0.1) {
            transform.position = target.position;
        }

        if (Input.GetKeyDown(KeyCode.RightArrow) && transform.position == target.position) {
            worldcounter += 1;
            if (worldcounter > MAAILMOJA) {
                worldcounter = MAAILMOJA;
            }
            targetworld += worldcounter;
            target = GameObject.Find(targetworld).transform;
            targetworld = "world";
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow) && transform.position == target.position) {
            worldcounter -= 1;
            if (worldcounter < 1) {
                // Clamping keeps the counter between 1 and MAAILMOJA, so Left at 1 just looks up
                // world1 again.
                worldcounter = 1;
            }
            targetworld += worldcounter;
            target = GameObject.Find(targetworld).transform;
            targetworld = "world";
        }

    }
}
