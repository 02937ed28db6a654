// A plain stand-in for the Unity engine's components, not the engine: no collision detection,
// no navigation mesh and no rendering, only what the game's scripts use.
using System;

namespace UnityEngine
{
	/// <summary>Moves with the frames of Engine.Run (mass 1); applies no torque.</summary>
	public class Rigidbody2D : Component
	{
		Vector2 force;
		public Vector2 velocity;
		public float rotation;
		public float angularVelocity;

		public Vector2 position
		{
			get => transform.position;
			set => transform.position = value;
		}

		public void AddForce(Vector2 force) { this.force = this.force + force; }
		public Vector2 GetRelativeVector(Vector2 relativeVector) { return Quaternion.AngleAxis(rotation, Vector3.forward) * relativeVector; }
		public Vector2 GetRelativePoint(Vector2 relativePoint) { return position + GetRelativeVector(relativePoint); }

		internal void Step(float dt)
		{
			velocity = velocity + force * dt;
			position = position + velocity * dt;
			force = new Vector2();
			transform.rotation = Quaternion.AngleAxis(rotation, Vector3.forward);
		}
	}

	/// <summary>Drives straight to its destination: there is no navigation mesh.</summary>
	public class NavMeshAgent : Component
	{
		Vector3? destination;
		public float speed, angularSpeed, acceleration;
		public bool pathPending => false;
		public float remainingDistance => destination == null ? 0 : (float)Math.Sqrt((destination.Value - transform.position).sqrMagnitude);

		public void SetDestination(Vector3 target) { destination = target; }

		internal void Step(float dt)
		{
			float distance = remainingDistance;
			if (distance > 0)
				transform.position = transform.position + (destination.Value - transform.position) * (Math.Min(speed * dt, distance) / distance);
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class AudioSource : Component { }

	public class AudioClip : Object { }

	public class Terrain : Component { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
