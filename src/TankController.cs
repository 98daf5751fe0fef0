using UnityEngine;

/// <summary>
/// The tank's engine. TankInput sets Vertical (gear 1, 0, -1), Horizontal (steering -1, 0, 1) and
/// WheelBreak (1 while braking) every frame.
/// </summary>
public class TankController : MonoBehaviour
{
    public float Vertical;
    public float Horizontal;
    public float WheelBreak;

    public float MoveSpeed = 5f;
    public float TurnSpeed = 30f;

    void Update()
    {
        if (WheelBreak > 0f)
            return;
        transform.Translate(Vector3.forward * Vertical * MoveSpeed * Time.deltaTime);
        transform.Rotate(0f, Horizontal * TurnSpeed * Time.deltaTime, 0f);
    }
}
