/*
 * Collects mesh filters and hands them by SendMessage to other components on the same GameObject.
 * SetDamageParts sends the count first, then each mesh in list order, then SetDeformation.
 * SetNoDamageParts sends ResetDeformMeshes before SetDeformation.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageParts : MonoBehaviour {

    public List<MeshFilter> deformMeshesList;

    public void AddDamagePart(MeshFilter part)
    {
        deformMeshesList.Add(part);
    }

    public void SetDamageParts()
    {
        SendMessage("SetDeformMeshesLength", deformMeshesList.Count);

        foreach(MeshFilter mesh in deformMeshesList)
        {
            SendMessage("SetDeformMeshes", mesh);
        }
        SendMessage("SetDeformation");
    }

    public void SetNoDamageParts()
    {
        SendMessage("ResetDeformMeshes");
        SendMessage("SetDeformation");
    }
}
