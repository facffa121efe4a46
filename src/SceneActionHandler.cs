/*
 * Base for scene components that must react when their scene is disposed.
 */
using UnityEngine;

public abstract class SceneActionHandler : MonoBehaviour {

    public abstract void OnSceneDisposed();
}
