/*
 * Scrolls the camera down at 50 units per second as an ending roll. The camera pauses about two
 * seconds at y 1870, then holds at y 600 with the music stopped for about two seconds before the
 * "start,g" scene loads. A Fire2 value of 1 loads that scene at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public  class ending2 : MonoBehaviour {


public GameObject maincamera;


public bool flg_roll=false;
public bool flg_stop=true;
public bool flg_stop2=true;

private AudioSource BGM;


public virtual void Start () {

maincamera=GameObject.Find("maincamera");
BGM=GameObject.Find("BGM").GetComponent<AudioSource>();
}


public virtual void Update () {



if(Input.GetAxis("Fire2")==1)
{
Application.LoadLevel("start,g");

}


float delta_time = Time.deltaTime;


    Vector3 position = maincamera.GetComponent<Camera>().transform.position;
    position.y-=50*delta_time;
    maincamera.GetComponent<Camera>().transform.position = position;



    // The camera is snapped to 1870 every frame until stop sets flg_roll two seconds later; after
    // that this test fails and scrolling resumes.
    if(maincamera.transform.position.y<=1870&&flg_roll==false)
    {
    Vector3 rollPosition = maincamera.GetComponent<Camera>().transform.position;
    rollPosition.y=1870;
    maincamera.GetComponent<Camera>().transform.position = rollPosition;
    StartCoroutine(stop());
    
    
    }
    
    
    if(maincamera.transform.position.y<=600&&flg_stop==true)
    {
    Vector3 stopPosition = maincamera.GetComponent<Camera>().transform.position;
    stopPosition.y=600;
    maincamera.GetComponent<Camera>().transform.position = stopPosition;
    BGM.Stop();
    StartCoroutine(stop1());
    }
    

}

public virtual IEnumerator stop()
{
yield return new WaitForSeconds(2);
flg_roll=true;




}

public virtual IEnumerator stop1()
{
yield return new WaitForSeconds(2);
 


    flg_stop=false;
    Application.LoadLevel("start,g");
    
    }
    



}
