/*
 * Spawns one Pow per enemy counted in Attack.numberOfEnemies at its own position and rotation,
 * then removes itself after two seconds.
 */
using UnityEngine;

public class MustaTausta : MonoBehaviour {

    public GameObject Pow;
    private float timer;

    void Start() {
        transform.eulerAngles = new Vector3(0f, 270f, 90f);
        for (int i = 0; i < Attack.numberOfEnemies; i++) {
            Instantiate(Pow, transform.position, transform.rotation);
        }
     
    }
    void Update() {
        timer += Time.deltaTime;
        if (timer > 2f) {
            Destroy(gameObject);
        }
    }
}
