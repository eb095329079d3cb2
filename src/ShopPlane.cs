/*
 * Shows one plane in the shop. Each frame it orbits the plane around rotatePivot and spins the
 * propellers. The character and the selected marker are shown only while planeNumber equals
 * GameManager.planeType.
 */
using UnityEngine;

public class ShopPlane : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (this.planeNumber == GameManager.Instance().planeType)
		{
			if (!this.character.activeSelf)
			{
				this.character.SetActive(true);
			}
			if (!this.selected.activeSelf)
			{
				this.selected.SetActive(true);
			}
		}
		else
		{
			if (this.character.activeSelf)
			{
				this.character.SetActive(false);
			}
			if (this.selected.activeSelf)
			{
				this.selected.SetActive(false);
			}
		}
		// Both turns scale by deltaTime, so they run at 40 and 500 degrees per second.
		this.plane.transform.RotateAround(this.rotatePivot.position, -Vector3.up, Time.deltaTime * 40f);
		for (int i = 0; i < this.propeller.Length; i++)
		{
			this.propeller[i].transform.Rotate(-Vector3.up * Time.deltaTime * 500f);
		}
	}

	public GameObject[] propeller;

	public GameObject plane;

	public GameObject character;

	public GameObject selected;

	public Transform rotatePivot;

	public int planeNumber;
}
