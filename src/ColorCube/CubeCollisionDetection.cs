/*
 * Ends the cube game when this cube hits something. A solid collision triggers game over and
 * destroys the other object. A trigger contact does the same if the game is already over, or if
 * both box colliders are triggers and the other is not named success. GameOver plays the explosion
 * sound, tells the Canvas menu, then destroys this cube's parent.
 */
using UnityEngine;

namespace ColorCube
{
    public class CubeCollisionDetection : MonoBehaviour
    {
        public GameObject explosion;

        private void OnCollisionEnter(Collision collision)
        {
            GameOver();
            Destroy(collision.gameObject);
        }

        private void OnTriggerEnter(Collider col)
        {
            if (Contexts.sharedInstance.scoreGames.teenPattiRefs.value.ColorCubeInterface.isGameover)
            {
                GameOver();
                Destroy(col.transform.parent.gameObject);
            }
            else
            {
                if (gameObject.GetComponent<BoxCollider>().isTrigger &&
                    col.gameObject.GetComponent<BoxCollider>().isTrigger &&
                    !col.gameObject.name.Equals("success"))
                {
                    GameOver();
                    Destroy(col.transform.parent.gameObject);
                }
            }
        }

        private void GameOver()
        {
            GameObject.Find("explosionSound").GetComponent<AudioSource>().Play();

            GameObject.Find("Canvas").GetComponent<MenuSelect>().GameOver();

            // The explosion and main camera are unparented first so that destroying the parent
            // below does not take them with it.
            explosion.transform.parent = null;
            explosion.SetActive(true);

            Camera.main.transform.parent = null;

            Destroy(transform.parent.gameObject);
        }
    }
}
