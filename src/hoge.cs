/*
 * Caches this object's Animator at start; each call to animate flips the enabled state of that
 * object's SpriteRenderer, hiding or showing it.
 */
using UnityEngine;

[System.Serializable]
public class hoge : MonoBehaviour
{

		public GameObject maincamera;

		Animator Effect_NormalAttack;

		public virtual void Start ()
		{
				Effect_NormalAttack = GetComponent<Animator> ();
		}

		public virtual void Update ()
		{
		
		}

		public virtual void animate ()
		{
				Effect_NormalAttack.GetComponent<SpriteRenderer> ().enabled = !Effect_NormalAttack.GetComponent<SpriteRenderer> ().enabled;
		}

}
