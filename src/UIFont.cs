/*
 * Component that only carries a Font reference in its public field.
 */
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public Font UseFont;
}
