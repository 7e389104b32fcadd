// The host's part: the free-walk scene, built in code. The stand-in has no physics, so the body
// holds its velocity and stays where it is.
using UnityEngine;

public class WalkScene : Scene
{
    public readonly Player_2D walker;
    public readonly Rigidbody body;
    public readonly Animator animator;

    public WalkScene()
    {
        GameObject gameObject = new GameObject();
        body = gameObject.AddComponent<Rigidbody>();
        animator = gameObject.AddComponent<Animator>();
        walker = gameObject.AddComponent<Player_2D>();
        Set(walker, "walkSpeed", 5f);
    }

    public override string Show() =>
        Format($"t={Time.realtimeSinceStartup:0.00}s position={body.transform.position} velocity={body.velocity} facing={(body.transform.localScale.x < 0 ? "left" : "right")} walking={animator.GetBool("isWalking")}");
}
