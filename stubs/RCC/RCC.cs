// Stand-in for the car physics asset (RCC, not rebuilt): the controller holds its flags and the
// deformation meshes handed to it; the camera holds the car it follows.
using System.Collections.Generic;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true, engineRunning = true;
    public MeshFilter[] deformableMeshFilters = new MeshFilter[0];
    public bool deformed;
    readonly List<MeshFilter> handed = new List<MeshFilter>();

    public void StartEngine() => engineRunning = true;
    public void KillEngine() => engineRunning = false;
    public void SetDeformMeshesLength(int length) => handed.Clear();
    public void SetDeformMeshes(MeshFilter mesh) => handed.Add(mesh);
    public void SetDeformation() { deformableMeshFilters = handed.ToArray(); deformed = deformableMeshFilters.Length > 0; }
    public void ResetDeformMeshes() => handed.Clear();
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

/// <summary>Stand-in for the follow-camera script: a field's type, nothing more.</summary>
public class SmoothFollowCSharp : MonoBehaviour { }
