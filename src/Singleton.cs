/*
 * A generic base that gives type T one shared instance. Instance searches the scene on first use
 * and logs an error if none is found. Awake keeps the first instance across scene loads and
 * destroys any later duplicate.
 */
using System;
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T Instance
	{
		get
		{
			if (Singleton<T>.instance == null)
			{
				Singleton<T>.instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
				if (Singleton<T>.instance == null)
				{
					Debug.LogError("An instance of " + typeof(T) + " is needed in the scene, but there is none.");
				}
			}
			return Singleton<T>.instance;
		}
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		if (Singleton<T>.instance == null)
		{
			Singleton<T>.instance = (this as T);
		}
		else if (Singleton<T>.instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	protected static T instance;
}
