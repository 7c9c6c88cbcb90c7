/*
 * Unity UI Graphic components that draw arcs, circles, ring borders and polylines into the mesh
 * Unity requests through OnPopulateMesh. UIShape, the base class, computes the rect's corners in
 * pivot-relative local space and supplies the texture. Each subclass calls base.OnPopulateMesh
 * first so those corners are current, then hands DrawUtils a centre and half-size along with its
 * own angles, side count, width and the Graphic color.
 */
using System.Collections.Generic;
using Assets.UIShapes.Scripts.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
	public class UIArc : UIShape
	{
		[Range(0, 2 * Mathf.PI)] public float From;
		[Range(3, 50)] public int Sides = 10;
		[Range(0, 2 * Mathf.PI)] public float To = 0.5f * Mathf.PI;

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			base.OnPopulateMesh(vh);
			// The centre is the midpoint of the corners and scale is half the rect size. For a
			// 200x100 rect with pivot (0,0), mid is (100,50) and scale is (100,50).
			var mid = 0.5f * (BottomLeft + UpRight);
			var scale = 0.5f * new Vector2(rectTransform.rect.width, rectTransform.rect.height);
			DrawUtils.DrawArc(vh, mid, scale, To, From, Sides, color);
		}
	}

	public class UIArcBorder : UIShape
	{
		[Range(0, 2 * Mathf.PI)] public float From;
		public float Width = 10;
		[Range(3, 50)] public int Sides = 10;
		[Range(0, 2 * Mathf.PI)] public float To = 0.5f * Mathf.PI;

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			base.OnPopulateMesh(vh);
			var mid = 0.5f * (BottomLeft + UpRight);
			var scale = 0.5f * new Vector2(rectTransform.rect.width, rectTransform.rect.height);
			DrawUtils.DrawCone(vh, mid, scale, Width, To, From, Sides, color);
		}
	}

	public class UICircle : UIShape
	{
		[Range(3, 50)] public int Sides = 10;

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			base.OnPopulateMesh(vh);
			var mid = 0.5f * (BottomLeft + UpRight);
			var scale = 0.5f * new Vector2(rectTransform.rect.width, rectTransform.rect.height);
			DrawUtils.DrawArc(vh, mid, scale, 0, 2 * Mathf.PI, Sides, color);
		}
	}

	public class UICircleBorder : UIShape
	{
		[Range(3, 50)] public int Sides = 10;
		public float Width = 10;

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			base.OnPopulateMesh(vh);
			var mid = 0.5f * (BottomLeft + UpRight);
			var scale = 0.5f * new Vector2(rectTransform.rect.width, rectTransform.rect.height);
			DrawUtils.DrawCone(vh, mid, scale, Width, 0, 2 * Mathf.PI, Sides, color);
		}
	}

	[ExecuteInEditMode]
	public class UIEditableLine : UIShape
	{
		/// <summary>
		/// The initializers are Vector3 values converted to Vector2, which drops z, giving a
		/// default 100-unit horizontal segment.
		/// </summary>
		public List<Vector2> Positions = new List<Vector2>
		{
			new Vector3(),
			new Vector3(100, 0)
		};

		public float Width = 10;

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			base.OnPopulateMesh(vh);
			DrawUtils.DrawLine(vh, Positions, Width, color);
		}
	}

	public class UILine : UIShape
	{
		public List<Vector2> Positions;
		public float Width = 10;

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			base.OnPopulateMesh(vh);
			DrawUtils.DrawLine(vh, Positions, Width, color);
		}
	}

	[ExecuteInEditMode]
	public class UIShape : Graphic
	{
		public Sprite Sprite;
		protected Vector2 BottomLeft;
		protected Vector2 UpRight;

		/// <summary>
		/// Starts from unit corners (0,0) and (1,1), shifts them by the pivot, then scales by rect
		/// size. For example, a 200x100 rect with pivot (0.5,0.5) yields BottomLeft (-100,-50) and
		/// UpRight (100,50).
		/// </summary>
		protected override void OnPopulateMesh(VertexHelper vh)
		{
			BottomLeft = new Vector2(0, 0);
			UpRight = new Vector2(1, 1);

			BottomLeft.x -= rectTransform.pivot.x;
			BottomLeft.y -= rectTransform.pivot.y;

			UpRight.x -= rectTransform.pivot.x;
			UpRight.y -= rectTransform.pivot.y;

			BottomLeft.x *= rectTransform.rect.width;
			BottomLeft.y *= rectTransform.rect.height;

			UpRight.x *= rectTransform.rect.width;
			UpRight.y *= rectTransform.rect.height;
		}

		public override Texture mainTexture
		{
			// A null Sprite falls back to Graphic's built-in white texture, so the shape still
			// renders in its color.
			get { return Sprite == null ? s_WhiteTexture : Sprite.texture; }
		}
	}
}
