/*
 * Pops up a randomly chosen comic-style hit graphic near where the object spawned. After a random
 * delay it grows while spinning, then holds a fixed orientation, then destroys itself. Start picks
 * the texture, the delay and the offset, and Update runs the timed phases.
 */
using UnityEngine;

public class BoomScript : MonoBehaviour {

    private Texture2D texture;
    private float ajastin = 0f;
    private float x = 0f;
    private float z = 0f;
    private float y = 0f;
    private float randomdelay = 0f;
    private int random = 0;

    void Start() {
        // Zero scale keeps the object invisible until the delay ends and growth starts.
        transform.localScale = new Vector3(0f, 0f, 0f);
        // Integer Range excludes the upper bound, so this yields 1 to 5, one value per texture
        // case.
        random = UnityEngine.Random.Range(1,6);
        randomdelay = UnityEngine.Random.Range(0f, 1f);
        switch (random) {
            case 1:
                texture = Resources.Load("aargh") as Texture2D;
                break;
            case 2:
                texture = Resources.Load("boom") as Texture2D;
                break;
            case 3:
                texture = Resources.Load("paf") as Texture2D;
                break;
            case 4:
                texture = Resources.Load("wham") as Texture2D;
                break;
            case 5:
                texture = Resources.Load("zap") as Texture2D;
                break;
        }
    // Integer offsets from -5 to 4 on x and y scatter repeated spawns.
    transform.position += new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), 0f);
    }
    void Update() {
        randomdelay -= Time.deltaTime;
        if (randomdelay < 0f) {
            GetComponent<Renderer>().material.mainTexture = texture;

            ajastin += Time.deltaTime;
            // Growing 1.5 per second for 0.8 s ends near scale 1.2, and each frame also spins 64
            // degrees about world z.
            if (ajastin < 0.8f) {
                x += Time.deltaTime * 1.5f;
                y += Time.deltaTime * 1.5f;
                z += Time.deltaTime * 1.5f;
                transform.localScale = new Vector3(x, y, z);
                transform.Rotate(new Vector3(0f, 0f, 8f) * 8f, Space.World);
            } else if (ajastin < 1.2f) {
                transform.eulerAngles = new Vector3(90f, 180f, 0f);
            } else if (ajastin > 1.2f) {
                Destroy(gameObject);
            }
        }
    }
}
