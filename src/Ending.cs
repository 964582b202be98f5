/*
 * Scrolls the camera down as an ending roll, pauses it at one height for two seconds, then at the
 * bottom stops the music and loads the next scene two seconds later. Update moves the camera and
 * checks both heights, and the coroutines set the flags that release the pause and end the bottom
 * check.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Ending : MonoBehaviour
{
    public GameObject maincamera;
    public bool flg_roll;
    public bool flg_stop;
    public bool flg_stop2;
    AudioSource BGM;

    public Ending()
    {
        // flg_stop starts true so the bottom check in Update keeps running until stop1 clears it.
        flg_stop = true;
        flg_stop2 = true;
    }

    // Use this for initialization
    public virtual void Start()
    {
        maincamera = GameObject.Find("maincamera");
        BGM = GameObject.Find("BGM").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetAxis("Fire2") == 1)
            Application.LoadLevel("start,g");

        float speed = Time.deltaTime;
        Vector3 position = maincamera.GetComponent<Camera>().transform.position;
        // Subtracting 98 times deltaTime moves the camera 98 units a second at any frame rate; at
        // 60 fps that is about 1.63 units a frame.
        position.y = maincamera.GetComponent<Camera>().transform.position.y - 98 * speed;
        maincamera.GetComponent<Camera>().transform.position = position;

        //roll of stop
        if (maincamera.transform.position.y <= 1870&&flg_roll==false)
        {
            // Pinning y to 1870 every frame holds the camera still until stop sets flg_roll, and
            // then scrolling resumes.
            Vector3 rollPosition = maincamera.GetComponent<Camera>().transform.position;
            rollPosition.y = 1870;
            maincamera.GetComponent<Camera>().transform.position = rollPosition;
            StartCoroutine(stop());
        }

        if (maincamera.transform.position.y <= -500 && flg_stop)
        {
            Vector3 endPosition = maincamera.GetComponent<Camera>().transform.position;
            endPosition.y = -500;
            maincamera.GetComponent<Camera>().transform.position = endPosition;
            BGM.Stop();
            StartCoroutine(stop1());
        }
    }

    public virtual IEnumerator stop()//time to flg_roll true
    {
        yield return new WaitForSeconds(2);
        flg_roll = true;
    }

    public virtual IEnumerator stop1()//time to switch
    {
        yield return new WaitForSeconds(2);
        flg_stop = false;
        Application.LoadLevel("LastSave");
    }
}
