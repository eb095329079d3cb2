/*
 * Marks a spot where a prefab named after this object is created, using the given offset and
 * probability, and is destroyed on despawn. In the editor, the create and delete flags work as
 * one-shot buttons.
 */
using UnityEngine;
[ExecuteInEditMode]
public class DummyNode : MonoBehaviour
{
		public Color color = Color.white;
		public bool create = false;
		public bool delete = false;
		public Vector3 offset = new Vector3(0,0,0);
		public float probabilty = 1f;
		private GameObject go;

		void OnSpawned ()
		{
				if (Application.isPlaying && this.gameObject.activeSelf && Random.Range (0.0f, 1.0f) > 1 - probabilty) {
						CreateGO ();
				}
		}


		void OnDespawned ()
		{
				Destroy (go);
		}

		void CreateGO ()
		{
				go = Instantiate (Resources.Load ("PreFabs/" + gameObject.name)) as GameObject;
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3 (0, 0, 0) + offset;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localScale = new Vector3 (1, 1, 1);
		}

		void Update ()
		{
				if (create) {
						create = false;
						CreateGO ();

				}
				if (delete) {
						delete = false;
						// Destroy cannot be used in edit mode, so the editor delete flag destroys
						// immediately.
						DestroyImmediate (go);
				}

		}
		void OnDrawGizmos(){
			Gizmos.color = color;
			Gizmos.DrawLine(transform.position,transform.position+transform.up*5);
			Gizmos.DrawWireSphere(transform.position,0.5f);
		}
}
