/*
 * Command targets for dialogs. Each logs a message; NoCake also turns this object's Camera
 * background red, and LoadFight switches to the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DialogSystem
{
    public class CommandHandler : MonoBehaviour
    {
        void NoCake()
        {
            Debug.Log("YOU GOT NO CAKE");
            Camera cam = GetComponent<Camera>();
            cam.backgroundColor = Color.red;
        }

        void Cake()
        {
            Debug.Log("YOU GOT 1 CAKE");

        }

        void GetUp()
        {
            Debug.Log("You got up");
        }

        void LoadFight()
        {
            SceneManager.LoadScene(1);
        }
    }
}
