using UnityEngine;

/// <summary>
/// Este componente va en la cámara
/// Recibe la información de la siguiente posición de la cámara para actualizarse
/// una habitación => se mueve suavemente la cámara
/// ir de una habitación a otra
/// </summary>
public class CameraController : MonoBehaviour
{
    private static CameraController _instance;
    public static CameraController Instance { get { return _instance; } }

    public float speedCameraChange;
    private Vector3 targetPosition;

    /// <summary>
    /// Singleton: a second CameraController destroys its whole GameObject, not just this component.
    /// </summary>
    private void Awake() //Patrón Singleton: Sólo existe un CameraController
    {
        if (_instance != null && _instance != this) Destroy(gameObject);
        else _instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        SetCameraTargetPosition(new Vector3(0, 0, -10));
    }

    // Update is called once per frame
    void Update()
    {
        UpdatePosition();
    }

    private void UpdatePosition()
    {
        // Movement stops within 0.1 units of the target, so the camera can rest up to that far
        // from the exact centre.
        if (Vector3.Distance(transform.position, GetCameraTargetPosition()) > 0.1f)
        {
            //Mueve de manera suave la cámara hasta la posición objetivo
            transform.position = Vector3.MoveTowards(transform.position, GetCameraTargetPosition(), Time.deltaTime * speedCameraChange);
        }
    }

    public Vector3 GetCameraTargetPosition()
    {
        return targetPosition;
    }

    /// <summary>
    /// Cuando el jugador cambie de habitación, pasaremos el centro de la habitación actual
    /// para que la cámara se sitúe en el centro de la habitación
    /// </summary>
    /// <param name="v"></param>
    public void SetCameraTargetPosition(Vector3 v)
    {
        // The camera keeps its own z so it never moves onto the 2D plane it is looking at.
        targetPosition = new Vector3(v.x, v.y, transform.position.z);
    }

    /// <summary>
    /// Cuando el jugador cambie de habitación, pasaremos el centro de la habitación actual
    /// para que la cámara se sitúe en el centro de la habitación
    /// PELIGRO: Usar este método de ser necesario solo. No deberíamos cambiar 
    /// sin transición la cámara
    /// </summary>
    /// <param name="v"></param>
    public void SetCameraPositionsInstantly(Vector3 v)
    {
        SetCameraTargetPosition(v);
        // Setting the target first keeps Update from dragging the camera back to an old target.
        transform.position = targetPosition;
    }
}
