/*
 * On each P press, moves this object by a projectile-style offset. The x part is nopeus times
 * cos(0.785 rad) times aika, and the y part is the sine version minus half of 9.81 times aika
 * squared. The object starts at the Player-tagged object's position.
 */
using UnityEngine;

public class Cube : MonoBehaviour {

    private float y;
    private float x;
    private float nopeus;
    private float kulma;
    private float aika;
    private float startTime;

    void Start() {
        nopeus = 2f;
        kulma = 0.785f;
        transform.position = GameObject.FindWithTag("Player").transform.position;
    }
    void Awake() {
        startTime = Time.time; //nyt!
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.P)) {
            aika = Time.time - startTime / 2;
            x = nopeus * Mathf.Cos(kulma) * aika;
            y = nopeus * Mathf.Sin(kulma) * aika - (9.81f / 2f) * Mathf.Pow(aika, 2);
            transform.Translate(new Vector3(x, y, 0));
        }
    }
}
