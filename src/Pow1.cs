/*
 * Shows a short hit burst: one of three textures, tilted 80 to 99 degrees on x and moved 1.5 back
 * on z. It grows and spins for 0.1 s and is destroyed after 0.4 s.
 */
using UnityEngine;

public class Pow1 : MonoBehaviour {

    private float timer;
    private float x;
    private float y;
    private float z;
    private Vector3 from;

    void Start() {
        transform.eulerAngles = new Vector3(Random.Range(80, 100), 180f, 0f);
        from = transform.eulerAngles;
        timer = 0.0f;
        // The prefab's scale is saved before zeroing, so growth resumes from that size plus 0.9
        // per second, which adds only about 0.09 in the 0.1 s window.
        x = transform.localScale.x;
        y = transform.localScale.y;
        z = transform.localScale.z;
        randomTexture();
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z -1.5f);
        transform.localScale = new Vector3(0f, 0f, 0f);
    }

    void Update() {
        timer += Time.deltaTime;
        if (timer < 0.1) {
            x += Time.deltaTime * 0.9f;
            y += Time.deltaTime * 0.9f;
            z += Time.deltaTime * 0.9f;
            transform.localScale = new Vector3(x, y, z);
            transform.Rotate(new Vector3(0f, 0f, 8f) * 8f, Space.World);
        }
        if (timer > 0.4f) {
            Destroy(gameObject);
        }
    }

    void randomTexture() {
        // Integer Range excludes 4, so each of the three cases can be picked.
        switch (Random.Range(1, 4)) {
            case 1:
                renderer.material.mainTexture = Resources.Load("patk") as Texture2D;
                break;

            case 2:
                renderer.material.mainTexture = Resources.Load("muks") as Texture2D;
                break;

            case 3:
                renderer.material.mainTexture = Resources.Load("klops") as Texture2D;
                break;
        }
    }
}
