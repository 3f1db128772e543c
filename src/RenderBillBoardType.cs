/*
 * Three billboard orientations, numbered 0, 1 and 2 by declaration order.
 */
using UnityEngine;

public enum RenderBillBoardType
{
	Normal,
	Horizontal,
	Vertical
}
