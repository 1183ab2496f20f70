/*
 * Moves the player with a drag of the left mouse button. The pointer position at press is stored.
 * On release, the x and y velocity is set from the drag vector scaled by moveSpeed, so longer
 * drags move faster.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody myRigidbody;
    public float moveSpeed;
    Vector3 touchBegin;
    Vector3 touchDirection;
    /// <summary>
    /// While this is set, Update skips input, and the body keeps its last velocity.
    /// </summary>
    public bool die;
    void Start()
    {
        die = false;
        myRigidbody = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (!die)
        {
            Move();
        }
    }

    private void FixedUpdate()
    {

    }
    // 得到屏幕坐标点,计算玩家朝向
    private void Move()
    {
        if (Input.GetMouseButtonDown(0))
        {
            touchBegin = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            Moving();
        }
    }
    //得到移动方向
    private void Moving()
    {
        if (Input.GetMouseButtonUp(0))
        {
             // The drag is measured in screen pixels. A drag of 100 right and 50 up with moveSpeed
             // 0.1 gives a velocity of (10, 5, 0).
             touchDirection = Input.mousePosition - touchBegin;
        }
        myRigidbody.velocity = new Vector3(touchDirection.x * moveSpeed, touchDirection.y * moveSpeed,0);
    }
}
