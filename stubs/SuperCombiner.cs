// Stand-in for the SuperCombiner asset-store package, which no registry serves: a combined mesh is only the
// list of the instance IDs that it holds.
using System.Collections.Generic;
using UnityEngine;

namespace LunarCatsStudio.SuperCombiner
{
	public class CombinedMeshModification : MonoBehaviour
	{
		public List<int> combinedInstanceIDs = new List<int>();

		/// <summary>Takes the mesh of that instance ID out of the combined mesh.</summary>
		public void RemoveFromCombined(int instanceID)
		{
			if (combinedInstanceIDs.Remove(instanceID))
			{
				Debug.Log("Combined mesh holds " + string.Join(", ", combinedInstanceIDs));
			}
			else
			{
				Debug.LogWarning("Instance " + instanceID + " is not in the combined mesh");
			}
		}
	}
}
