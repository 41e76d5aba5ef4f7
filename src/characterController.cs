/*
 * Drives the player: vertical input moves it forward or back in local space, horizontal input
 * turns it, Space plays a sound and jumps, and loose shows the game-over canvas and freezes time.
 */
using UnityEngine;

public class characterController : MonoBehaviour
{
    private float axisH, axisV;

    [SerializeField]
    private float speed, jumpForce;
    private Animator anim;
    private Rigidbody rb;
    private AudioSource audioSource;

    [SerializeField]
    private Canvas canva;
    void Start()
    {
        initialiseComponent();
    }

    void Update()
    {
        move();
    }

    public void loose(){
        canva.gameObject.SetActive(true);
        // Freezing time stops Update-driven motion; gameManager's playAgain and backMenu set the
        // scale back to 1.
        Time.timeScale = 0;
    }

    void initialiseComponent(){
        audioSource = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
    }

    void move(){
        axisH = Input.GetAxis("Horizontal");
        // The raw axis gives -1, 0 or 1, so Run turns off the moment the key is released.
        axisV = Input.GetAxisRaw("Vertical");

        transform.Translate(new Vector3(0, 0, axisV) * Time.deltaTime * speed);
        if(axisV != 0){
            anim.SetBool("Run", true);
        } else {
            anim.SetBool("Run", false);
        }

        transform.Rotate(new Vector3(0,axisH)* Time.deltaTime * 250);
        if(Input.GetKeyDown(KeyCode.Space)){
            audioSource.Play();
            rb.AddForce(Vector2.up * jumpForce);
        }
    }
}
