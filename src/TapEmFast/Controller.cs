/*
 * Runs the tap-timing game: a plane orbits a centre, and the player must tap while it overlaps the
 * active turn marker. Trigger callbacks set hitting while the plane touches a Turn or box
 * collider. A tap then calls turnthem when hitting is set; turnthem hides all markers, spins the
 * holder to a random angle, shows a different marker, speeds the plane up and adds score. A tap
 * without a hit stops the plane and opens the fail panel. play gates taps, so nothing registers
 * after a miss or game over.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TapEmFast
{
    public class Controller : MonoBehaviour
    {
        public GameObject TurnHolder;
        public GameObject plane;
        public Vector3 TurnHolderrotation, planerotation;
        public List<GameObject> Turns;
        public bool hitting;
        Touch touch;
        public Slider slider;
        public int presentturn;
        public GameObject gamegoalturn;
        public bool Goal;
        public Plane planee;
        public bool play;
        public List<Color> colorsfornewlook;
        public GameObject innercircle, mainacameracolor;
        public AudioSource audioSource;
        public AudioSource audioSource2;
        void Start()
        {
            // Random.Range with ints excludes the upper bound, so any index of colorsfornewlook
            // can be picked.
            int randomcolor = Random.Range(0, colorsfornewlook.Count);
            mainacameracolor.GetComponent<Camera>().backgroundColor = colorsfornewlook[randomcolor];
            planee = GetComponentInParent<Plane>();
            turnthem();
            // Set after the first turnthem, so the first reroll in getint can land on any marker.
            presentturn = -1;
            gamegoalturn.SetActive(false);
            play = true;
        }


        // Update is called once per frame
        void Update()
        {
            if (UiManager.Instance.isGameRunning == true)
            {
                UiManager.Instance.waitingRoomUI.SetActive(false);
            }
            // A press on a UI button (pause, sound) is no tap.
            bool tapped = Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject();
            if (UiManager.Instance.isGameRunning && tapped && play )
            {
                if (hitting==true)
                {
                    turnthem();
                    audioSource.Play();
                }
                else
                {
                    audioSource2.Play();
                    play = false;
                    // Zeroing speed freezes the orbit, since Plane turns by speed times deltaTime
                    // each frame.
                    planee.speed = 0f;
                    StartCoroutine(UiManager.Instance.openfailpanel());

                }
            }
            else if (UiManager.Instance.isGameover == true)
            {
                play = false;
            }
           

        }

        public void turnthem()
        {
            
                if (AudioManager.instance)
                {
                    AudioManager.instance.Play("Tap");
                }
            
            for (int i = 0; i < Turns.Count; i++)
            {
               
                Turns[i].gameObject.SetActive(false);
            }
            TurnHolder.transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
            getint();
            // Each hit adds 20 degrees per second to the orbit, so from 60, three hits give 120.
            planee.speed += 20f;
            UiManager.Instance.AddScore();

        }

        /// <summary>
        /// Called each physics step while overlapping, so hitting stays true for the whole overlap
        /// until exit clears it; other tags leave it untouched.
        /// </summary>
        public void OnTriggerStay2D(Collider2D collision)
        {
            Debug.Log("OnTriggerStay2D : " + collision.gameObject.tag);
            string tag = collision.gameObject.tag;
            switch (tag)
            {
                case "Turn":
                    hitting = true;
                    break;
                case "box":
                    hitting = true;
                    break;
            }

        }

        public void OnTriggerExit2D(Collider2D collision)
        {
            string tag = collision.gameObject.tag;
            switch (tag)
            {
                case "Turn":
                    hitting = false;
                    break;
                case "box":
                    hitting = false;
                    break;
            }
        }

        public void getint()
        {

            // Rerolls recursively until the index differs from the previous marker, so the same
            // marker never shows twice in a row.
            int turn = Random.Range(0, Turns.Count);
            if (presentturn == turn)
            {
                getint();
            }
            else
            {
             
                presentturn = turn;
                Turns[turn].SetActive(true);
            }
        }

        public void SpeedRushControl()
        {
        }

    }
}
