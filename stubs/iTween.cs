// Stand-in for the iTween plug-in: a small replacement written from the game's calls. Nothing moves
// over time: ScaleTo lands at once, and a tween from a value back to the current one leaves the
// object as it is.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash (params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void ScaleTo (GameObject target, Hashtable args)
    {
        Vector3 scale = target.transform.localScale;
        target.transform.localScale = new Vector3(Value(args, "x", scale.x), Value(args, "y", scale.y), Value(args, "z", scale.z));
    }

    static float Value (Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    public static void ScaleFrom (GameObject target, Hashtable args)
    {
    }

    public static void MoveFrom (GameObject target, Hashtable args)
    {
    }
}
