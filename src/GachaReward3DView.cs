/*
 * Exposes the Animator and SkinnedMeshRenderer set in the inspector on a gacha's 3D model for UI
 * code to drive.
 */
using UnityEngine;

public class GachaReward3DView : MonoBehaviour
{
    [SerializeField] Animator m_Animator;
    [SerializeField] SkinnedMeshRenderer m_MeshRenderer;

    public Animator animator                    { get { return m_Animator; } }
    public SkinnedMeshRenderer skinnedMeshRenderer  { get { return m_MeshRenderer; } }
}
