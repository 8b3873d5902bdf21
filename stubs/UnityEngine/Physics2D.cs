// Stand-in for the Unity engine: box physics with gravity, landing on solid boxes and the messages of touching boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;

        public void AddForce(Vector2 force)
        {
            velocity += force * (Time.deltaTime / mass);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal float Bottom
        {
            get { return transform.position.y + offset.y - size.y / 2; }
        }

        internal bool Meets(BoxCollider2D other, float margin)
        {
            return Math.Abs(transform.position.x + offset.x - other.transform.position.x - other.offset.x) < (size.x + other.size.x) / 2 + margin
                && Math.Abs(transform.position.y + offset.y - other.transform.position.y - other.offset.y) < (size.y + other.size.y) / 2 + margin;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static void Simulate()
        {
            List<BoxCollider2D> boxes = Engine.objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            foreach (Rigidbody2D body in Engine.objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                BoxCollider2D own = body.GetComponent<BoxCollider2D>();
                float before = own.Bottom;
                body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
                // Only landing on top of solid boxes is resolved here; nothing blocks sideways or
                // upward movement, unlike Unity.
                foreach (BoxCollider2D box in boxes.Where(b => !b.isTrigger && b.gameObject != body.gameObject))
                {
                    float top = box.Bottom + box.size.y;
                    if (body.velocity.y <= 0 && before >= top - 0.001f && own.Meets(box, 0))
                    {
                        body.transform.position += new Vector3(0, top - own.Bottom, 0);
                        body.velocity.y = 0;
                    }
                }
            }
            HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // Pairs get messages here even when neither object has a Rigidbody2D, and
                    // solid pairs get only OnCollisionEnter2D, with no exit or stay messages,
                    // unlike Unity.
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Meets(boxes[j], 0.001f))
                    {
                        touching.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Except(contacts))
            {
                Message(a, b, "Enter");
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts.Except(touching).Where(p => boxes.Contains(p.Item1) && boxes.Contains(p.Item2)))
            {
                Message(a, b, "Exit");
            }
            contacts = touching;
        }

        static void Message(BoxCollider2D a, BoxCollider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Engine.Send(a.gameObject, "OnTrigger" + phase + "2D", b);
                Engine.Send(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else if (phase == "Enter")
            {
                Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }
    }
}
