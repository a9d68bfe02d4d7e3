/*
 * Downloads a texture from a URL on its own new GameObject and reports it through OnLoad, passing
 * null on any error.
 */
using UnityEngine;
using System.Collections;

using System;
using UnityEngine.Events;

public class WWWTextureLoader : MonoBehaviour
{

	/// <summary>
	/// The empty default handler lets OnLoad be invoked without a null check.
	/// </summary>
	public event Action<Texture2D> OnLoad = a => { };
	string _url;


	public static WWWTextureLoader Create()
	{
		return new GameObject ("WWWTextureLoader").AddComponent<WWWTextureLoader> ();
	}


	public void LoadTexture(string url)
	{
		_url = url;
		StartCoroutine (LoadCoroutine ());
	}

	IEnumerator LoadCoroutine()
	{
		var www = new WWW (_url);
		yield return www;
		if (www.error == null) 
		{
			OnLoad (www.texture);
		} 
		else 
		{
			OnLoad (null);
		}
		// The WWW is disposed after the handlers return, so handlers must use the texture right
		// away.
		www.Dispose ();
	}



}
