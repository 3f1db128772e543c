using UnityEngine;
//used for clouds, makes them face camera
[ExecuteInEditMode]
public class CameraTarget : MonoBehaviour
{
    public Transform m_TargetOffset;

    // Update is called once per frame
    void LateUpdate()
    {
		// This also runs in the editor, so the facing shows while editing.
		transform.LookAt(m_TargetOffset);
        
    }
}
