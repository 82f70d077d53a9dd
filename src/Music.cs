/*
 * Plays the level music in a loop and switches tracks when other code sets the static music value:
 * 1 level, 2 boss intro, 3 boss, 4 victory. Each case resets music to 0, so a request is applied
 * once.
 */
using UnityEngine;

public class Music : MonoBehaviour {
    public AudioClip kentta;
    public AudioClip bossentry;
    public AudioClip boss;
    public AudioClip victory;

    public static int music;
    private bool playBoss;

	// Use this for initialization
	void Start () {
        audio.clip = kentta;
        audio.loop = true;
        audio.Play();
	}
	
	// Update is called once per frame
	void Update () {

        switch (music)
        {
            case 1:
                audio.clip = kentta;
                audio.loop = true;
                audio.Play();
                playBoss = false;
                music = 0;
                break;
            case 2:
                audio.clip = bossentry;
                audio.loop = false;
                audio.Play();
                // Marks that the boss loop should start once the non-looping intro ends.
                playBoss = true;
                music = 0;
                break;
            case 3:
                // The loop setting is left as it was, so it depends on the clip played before.
                audio.clip = boss;
                audio.Play();
                music = 0;
                break;
            case 4:

                audio.clip = victory;
                audio.loop = false;
                audio.Play();
                playBoss = false;
                music = 0;
                break;
            case 0:
                break;
        }
        // When the intro finishes, the boss clip takes over and loops.
        if (playBoss == true && audio.isPlaying == false)
        {
            audio.clip = boss;
            audio.loop = true;
            audio.Play();
            playBoss = false;
        }
	}
}
