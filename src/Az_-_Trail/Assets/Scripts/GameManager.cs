/*
 * Holds the current phase number, which other scripts read and write through getFase and setFase.
 * It also runs the game-over sequence: it sets gameOver, shows the text on the object named
 * GameOver, waits three seconds and loads scene index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    Text gameOverText;
    public bool gameOver = false;
    int fase = 1;

    // Start is called before the first frame update
    void Start()
    {
        gameOverText = GameObject.Find("GameOver").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int getFase()
    {
        return fase;
    }
    public void setFase(int _fase)
    {
        fase = _fase;
    }

    public void GameOver()
    {
        gameOver = true;
        StartCoroutine(GameOverCoroutine());
    }

    IEnumerator GameOverCoroutine()
    {
        gameOverText.text = "Game Over!";
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(0);

    }
}
