/*
 * Falling hazard that halts on its first Wall trigger exit and hangs for a random delay. It then
 * plays a shaking sound, shakes, and falls again with its saved gravity. It is destroyed on its
 * next Wall exit.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class IcePick : GeneratableObject
{
    public int MinRandomSeconds = 3;
    public int MaxRandomSeconds = 7;

    private bool isInFrame;
    private bool isFallingAgain;
    private float originalGravityScale;
    private float secondsToFall;
    private Rigidbody2D _rigidBody2D;

    protected void Start()
    {
        GetComponent<Collider2D>().isTrigger = true;
        _rigidBody2D = GetComponent<Rigidbody2D>();
        // The int overload of Random.Range excludes the maximum, so the defaults give 3 to 6 whole
        // seconds.
        secondsToFall = UnityEngine.Random.Range(MinRandomSeconds, MaxRandomSeconds);
    }

    protected void Update()
    {
        // The countdown runs only while hanging, and isFallingAgain makes StartFalling fire just
        // once.
        if (isInFrame && !isFallingAgain)
        {
            secondsToFall -= Time.deltaTime;

            if (secondsToFall <= 0)
            {
                isFallingAgain = true;
                StartFalling();
            }
        }
    }

    protected void OnTriggerExit2D(Collider2D other)
    {
        if (!other.CompareTag("Wall")) return;

        if (!isInFrame)
        {
            isInFrame = true;
            StopFalling();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void StartFalling()
    {
        SoundManager.Instance.PlaySound(Enums.Sound.IcePickShaking, false);

        this.transform.Shake(this, 10, 0.01f, 50, 1.1f, null,
            () =>
            {
                _rigidBody2D.drag = 0;
                // Brings back the gravity that StopFalling saved, so the pick resumes falling in
                // its original direction.
                _rigidBody2D.gravityScale = originalGravityScale;
            });
    }

    private void StopFalling()
    {
        originalGravityScale = _rigidBody2D.gravityScale;
        // Drag, halved velocity and zero gravity bring the pick to a hanging stop.
        _rigidBody2D.drag = 15;
        _rigidBody2D.velocity *= 0.5f;
        _rigidBody2D.gravityScale = 0;
    }
}
