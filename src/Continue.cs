/*
 * A spinning continue button on the death menu: slow, faster on hover, and very fast briefly after
 * a click, after which it restores play. The restore adds 50 health, resets coins and the player
 * to the checkpoint, unpauses time, and removes the DieMenu and every object tagged for enemies,
 * triggers, barriers and the boss GUI. It also releases the camera and rebuilds the triggers.
 */
using UnityEngine;

public class Continue : MonoBehaviour {
	float x, kerroin, timer;
    private bool mouseover;
    private bool changescene;
    public GameObject AllTriggerContainer;
    public GameObject LastTriggerContainer;

	void Start () {

		kerroin = 9;
	}
	
	void Update () {
		x -= 0.1f * kerroin;
		transform.eulerAngles = new Vector3 (0, 0, x);
        // timer drops 0.1 per frame, not per second, so a click spins at rate 120 for about ten
        // frames.
        if (timer > 0)
        {
            kerroin = 120;
            timer -= 0.1f;
        }
        else if(timer <= 0){
        if (mouseover){
            kerroin = 50;
        }
        else{kerroin = 9;}
        // Setting timer to exactly 0 lets the equality test below fire.
        timer = 0;
        }
        if(timer == 0 && changescene){
            changescene = false;
            PlayerHealth.menussa = false;
            PlayerHealth.hitPoints += 50;
            PlayerHealth.Coins = PlayerHealth.checkPointCoins;
            GameObject.FindWithTag("Player").transform.position = PlayerHealth.checkPointPosition;
            Time.timeScale = 1;
            Destroy(GameObject.FindWithTag("DieMenu").gameObject);
            Camera.stay = false;
        foreach(GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag("Enemy")) {
        Destroy (EnemyDestroy.gameObject);
        }
        foreach(GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag("Disabler")) {
        Destroy (EnemyDestroy.gameObject);
        }
        foreach(GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag("Trigger")) {
        Destroy (EnemyDestroy.gameObject);
        }
        foreach(GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag("Takaeste")) {
        Destroy (EnemyDestroy.gameObject);
        }
        foreach(GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag("Boss")) {
        Destroy (EnemyDestroy.gameObject);
        }
        foreach(GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag("guiboss")) {
        Destroy (EnemyDestroy.gameObject);
        }
        
        Music.music = 1;
        // Without a checkpoint the full AllTriggerContainer set is rebuilt, otherwise only
        // LastTriggerContainer.
        if (!CheckPoint.Checkpoint)
            {
        Instantiate(AllTriggerContainer, new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (CheckPoint.Checkpoint)
            {
        Instantiate(LastTriggerContainer, new Vector3(0, 0, 0), Quaternion.identity);
            }
    }
	}
    void OnMouseExit()
    {
        mouseover = false;
    }
    void OnMouseOver()
    {
        mouseover = true;

    }
    void OnMouseDown()
    {
        timer = 1;
        changescene = true;
    }

}
