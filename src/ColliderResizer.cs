using UnityEngine;

public class ColliderResizer : MonoBehaviour {

	UILabel l;
	BoxCollider b;
	
	// Use this for initialization
	void Start () {
		l = GetComponent<UILabel>();
		b = (BoxCollider)collider;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Refits the collider to the label every frame so it follows text changes.
		l.ResizeCollider();
		
	}
	
	public void Resize()
	{
		
	}
}
