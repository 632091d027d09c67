/*
 * Health bar for one combatant. Damage updates hit points and sets a target percentage, then
 * Update moves the displayed percentage one point per frame toward that target. Each point shifts
 * the line's end by 1/50 unit and recolours the line from the gradient. isDone stays false while
 * the bar is animating, and TurnManager waits for it. When the displayed value reaches 0, the
 * script records the result, loads scene 0, and destroys the whole object hierarchy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HealthBarScript : MonoBehaviour {

    public Gradient progress;
    public float curPercentage;
    public int goalPercentage = 100;
    public int maxhp;
    private int hp;
    public float dmgMulti = 1;
    public LineRenderer lr;
    public bool isPlayer;
    public bool isDone;

    void Start () {
        hp = maxhp;
        goalPercentage = 100;
        curPercentage = goalPercentage;
        lr = GetComponentInChildren<LineRenderer> ();
    }

    void Update () {
        // This is reset each frame, and either animation branch clears it again.
        isDone = true;
        if (goalPercentage < curPercentage) {

            curPercentage -= 1;
            lr.SetPosition (1, lr.GetPosition (1) + Vector3.left / 50);
            isDone = false;

        } else if (goalPercentage > curPercentage) {

            curPercentage += 1;
            lr.SetPosition (1, lr.GetPosition (1) + Vector3.right / 50);
            isDone = false;

        }
        lr.startColor = progress.Evaluate (curPercentage / 100);
        lr.endColor = lr.startColor;
        // curPercentage starts at 100 and steps by exactly 1 toward an integer goal, so it passes
        // through 0 exactly, even when hit points go negative.
        if (curPercentage == 0) {
            TurnManager.message = gameObject.name;
            // The loser's health bar reports the result, so the player won whenever this bar is
            // not the player's.
            TurnManager.playerWon = !isPlayer;
            SceneManager.LoadSceneAsync (0);
            Cursor.lockState = CursorLockMode.None;
            Destroy (transform.root.gameObject);
        }
    }

    public void Damage (int dmg) {
        float previousPercentage = goalPercentage;
        // For example, with maxhp 200, full hit points, 30 damage and dmgMulti 1.5, hp drops by 45
        // to 155 and the goal becomes 77 (77.5 truncated).
        hp -= (int) (dmg * dmgMulti);
        Debug.Log ("DmgMulti: " + dmgMulti);
        goalPercentage = (int) (((float) hp / maxhp) * 100);
        // The multiplier is single-use: the next hit is unscaled unless a move sets it again.
        dmgMulti = 1f;
        // In that example, (100 - 77) / 100 gives an impact force of 0.23.
        float impactForce = (previousPercentage - goalPercentage) / 100;
        Debug.Log ("Did " + dmg + " Damage to " + gameObject.name + " that is " + goalPercentage + "% of their total " + maxhp + " hitpoints, the impact force is: " + impactForce);
        StartCoroutine (Impact (impactForce));
    }
    public IEnumerator Impact (float impactForce) {
        Vector3 originalPos = gameObject.transform.position;
        // A force of 0.23 gives i < 7.2, so the shake lasts 8 frames. Each frame moves the object
        // by a random amount of up to twice the force, then the object is restored to its starting
        // position.
        for (float i = 0; i < (impactForce * 10) * Mathf.PI; i += 1) {
            float sinResX = Mathf.Sin (i);
            float sinResY = Mathf.Sin (i);
            gameObject.transform.position += 2 * (Vector3.left * Random.Range (0, impactForce) * sinResX + Vector3.up * Random.Range (0, impactForce) * sinResY);
            yield return null;
        }
        gameObject.transform.position = originalPos;
    }
}
