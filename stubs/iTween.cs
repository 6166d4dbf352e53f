// Stand-in for iTween, an asset-store tween package that no registry serves. With no renderer here, MoveTo
// puts the object where the tween would end at once, and ScaleAdd's looping pulse is left out.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeInQuad
	}
	public enum LoopType
	{
		pingPong
	}

	/// <summary>A Hashtable of the arguments, taken as name, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}
	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.transform.position = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), target.transform.position.z);
	}
	public static void ScaleAdd(GameObject target, Hashtable args)
	{
	}
}
