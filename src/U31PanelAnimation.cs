/*
 * Lists the animation styles a panel can use, including none.
 */
using UnityEngine;

public enum U31PanelAnimation
{
    None,
    Fade,
    Jump,
    Swipe,
}
