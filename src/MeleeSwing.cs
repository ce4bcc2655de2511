/*
 * Unity component that holds a root transform reference and has no behaviour of its own.
 */
using UnityEngine;

using common;

using snake.model;
using snake.gameconfig;

public class MeleeSwing : MonoBehaviour
{
    public Transform root;
}
