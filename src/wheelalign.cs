using UnityEngine;

public class wheelalign : MonoBehaviour
{
    // update the wheel gameobjects to align with the wheel colliders - ideally should be a child of the wheel collider but wer have to directly affect array elements...

    private float rotationvalue;

    //refer back to the wheel collider
    public WheelCollider corresponding;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // assign position of the object converted into world space...
        // finds the corresponding visible wheel and corrects the transform
        RaycastHit hit;
        Vector3 pos = corresponding.transform.TransformPoint(corresponding.center);
        if (Physics.Raycast(pos, -corresponding.transform.up, out hit, corresponding.suspensionDistance + corresponding.radius))
        {
            transform.position = hit.point + (corresponding.transform.up * corresponding.radius);
        }
        else
        {
            transform.position = pos - (corresponding.transform.up * corresponding.suspensionDistance);
        }

        // the wheel spin is only a visual effect driven by the collider's rpm
        rotationvalue += corresponding.rpm * 6f * Time.deltaTime;

        // assign rotation - also converted to world space...                
        transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue, corresponding.steerAngle, 0);
    }



    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject)
        {
            col.transform.parent = transform;

        }
    }
}
