/*
 * Keeps its object under the mouse by mapping the pointer through the main camera each frame, with
 * depth fixed at -9.
 */
using UnityEngine;

public class movingItemController : MonoBehaviour {

    private Camera camera;
    private Transform thisTransform;

    void Awake()
    {
        thisTransform = transform;
        camera = Camera.main;
    }

    // Update is called once per frame
    void Update ()
    {
        Vector3 _mPos = camera.ScreenToWorldPoint(Input.mousePosition);
        _mPos.z = -9f;
        thisTransform.position = _mPos;
    }
}
