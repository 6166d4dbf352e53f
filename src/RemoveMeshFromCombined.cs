/*
 * At Start, asks meshModifier to remove each listed instance ID from its combined mesh, in list
 * order.
 */
using UnityEngine;
using LunarCatsStudio.SuperCombiner;
using System.Collections.Generic;

public class RemoveMeshFromCombined : MonoBehaviour {
    public CombinedMeshModification meshModifier;
    public List<int> instanceID = new List<int>();
    void Start()
    {
        foreach (int TmpinstanceID in instanceID)
        {
            meshModifier.RemoveFromCombined(TmpinstanceID);
        }
    }
}
