/*
 * Unity component that exposes an image RectTransform and a text GameObject as fields assigned in
 * the inspector.
 */
using UnityEngine;
using TypeSafe;
using UnityEngine.UI;
using DG.Tweening;

public class BlackAdButton : MonoBehaviour
{
    [SerializeField] RectTransform m_image;
    [SerializeField] GameObject m_removesAdText;

    protected void Start()
    {

    }
}
