/*
 * Tracks how six numbered slots move when the cube is rolled a quarter turn, and animates that
 * roll. Each of the four 6x6 tables has exactly one 1 per row, so VectorMultiplication reorders a
 * vector rather than scaling it: output slot i takes the input entry at the column holding row i's
 * 1. Rotate applies the chosen table to currentRotation and to the player's Movement.Ammo
 * together, so the two stay in step. It then turns the scene object in two 45-degree halves while
 * moving the player along an arc. Only Start fills currentRotation, so it must run before Rotate
 * or LaserShooter.Shoot reads it.
 */
using UnityScript.Lang;

[System.Serializable]
public class Rotation : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Rows 0 to 5 hold their 1 in columns 5,1,0,3,2,4, so rolling up from [1,2,3,4,5,6] gives
    /// [6,2,1,4,3,5]; slots 1 and 3 stay fixed.
    /// </summary>
    public Array rotateUp;
    /// <summary>
    /// Inverse of rotateUp: rows pick columns 2,1,4,3,5,0, so applying it to [6,2,1,4,3,5] restores
    /// [1,2,3,4,5,6].
    /// </summary>
    public Array rotateDown;
    /// <summary>
    /// Rows pick columns 0,2,3,5,4,1, so [1,2,3,4,5,6] becomes [1,3,4,6,5,2]; slots 0 and 4 stay
    /// fixed.
    /// </summary>
    public Array rotateRight;
    /// <summary>
    /// Inverse of rotateRight: rows pick columns 0,5,1,2,4,3, turning [1,3,4,6,5,2] back into
    /// [1,2,3,4,5,6].
    /// </summary>
    public Array rotateLeft;
    /// <summary>
    /// Slot values after every roll so far. LaserShooter reads entry i-1 to choose a colour, so
    /// each value must stay a distinct number from 1 to 6. Because each table only reorders
    /// entries, that holds once Start has set it.
    /// </summary>
    public Array currentRotation;
    /// <summary>
    /// Table chosen by the latest Rotate call; it is used straight away for both multiplications.
    /// </summary>
    public Array rotToPerform;
    public UnityEngine.Animator anim;
    public Rotation()
    {
        this.rotateUp = new Array(new object[]
                {
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                0,
                                1
                            },
                        new int[]
                            {
                                0,
                                1,
                                0,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                1,
                                0,
                                0,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                1,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                1,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                1,
                                0
                            }
                    });
        this.rotateDown = new Array(new object[]
                {
                        new int[]
                            {
                                0,
                                0,
                                1,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                1,
                                0,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                1,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                1,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                0,
                                1
                            },
                        new int[]
                            {
                                1,
                                0,
                                0,
                                0,
                                0,
                                0
                            }
                    });
        this.rotateRight = new Array(new object[]
                {
                        new int[]
                            {
                                1,
                                0,
                                0,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                1,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                1,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                0,
                                1
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                1,
                                0
                            },
                        new int[]
                            {
                                0,
                                1,
                                0,
                                0,
                                0,
                                0
                            }
                    });
        this.rotateLeft = new Array(new object[]
                {
                        new int[]
                            {
                                1,
                                0,
                                0,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                0,
                                1
                            },
                        new int[]
                            {
                                0,
                                1,
                                0,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                1,
                                0,
                                0,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                0,
                                1,
                                0
                            },
                        new int[]
                            {
                                0,
                                0,
                                0,
                                1,
                                0,
                                0
                            }
                    });
    }
    public virtual void Start()
    {
        // Identity order: slot i holds value i+1 before any roll.
        this.currentRotation = new Array(new object[]
                {
                        1,
                        2,
                        3,
                        4,
                        5,
                        6
                    });
        this.anim = (UnityEngine.Animator)this.GetComponent("Animator");
    }
    public virtual void Update()
    {
    }
    /// <summary>
    /// Coroutine, so it runs past the first yield only when iterated, normally via StartCoroutine.
    /// direction is compared by value to the strings right, left, up and down; any other value
    /// changes nothing but still plays the thud.
    /// </summary>
    public virtual System.Collections.IEnumerator Rotate(object direction)
    {
        // Loaded up front so the clip is ready for the final line whichever branch runs.
        UnityEngine.AudioClip thudSound = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Thud_Sound");
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(direction,"right"))
        {
            this.rotToPerform = this.rotateRight;
            // State changes happen before any animation, so code running during the 0.3-second
            // wait already sees the new order.
            this.currentRotation = this.VectorMultiplication(this.currentRotation, this.rotToPerform);
            // Ammo goes through the same permutation so each entry stays paired with its slot in
            // currentRotation; it needs at least six integer entries.
            UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo = this.VectorMultiplication(UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo, this.rotToPerform);
            // Each 45-degree half turns about the world Z axis; two halves make the quarter turn.
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(0, 0, 45, UnityEngine.Space.World);
            // At the halfway point the player rises by sqrt(2)/2 and shifts -0.5 in X. It then
            // drops by the same amount and shifts another -0.5, ending 1 unit along -X at its
            // starting height.
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(-0.5f, UnityEngine.Mathf.Sqrt(2) / 2, 0);
            // Pause between the two halves; the coroutine resumes here after 0.3 seconds.
            yield return new UnityEngine.WaitForSeconds(0.3f);
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(0, 0, 45, UnityEngine.Space.World);
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(-0.5f, -UnityEngine.Mathf.Sqrt(2) / 2, 0);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(direction,"left"))
        {
            this.rotToPerform = this.rotateLeft;
            // Left mirrors right: it uses the inverse table and -45-degree halves, with a net
            // player move of +1 in X.
            this.currentRotation = this.VectorMultiplication(this.currentRotation, this.rotToPerform);
            UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo = this.VectorMultiplication(UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo, this.rotToPerform);
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(0, 0, -45, UnityEngine.Space.World);
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(0.5f, UnityEngine.Mathf.Sqrt(2) / 2, 0);
            yield return new UnityEngine.WaitForSeconds(0.3f);
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(0, 0, -45, UnityEngine.Space.World);
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(0.5f, -UnityEngine.Mathf.Sqrt(2) / 2, 0);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(direction,"up"))
        {
            // Up turns about world X by -45 degrees twice and moves the player 1 unit along -Z in
            // total, again through a sqrt(2)/2 rise and fall.
            this.rotToPerform = this.rotateUp;
            this.currentRotation = this.VectorMultiplication(this.currentRotation, this.rotToPerform);
            UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo = this.VectorMultiplication(UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo, this.rotToPerform);
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(-45, 0, 0, UnityEngine.Space.World);
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(0, UnityEngine.Mathf.Sqrt(2) / 2, -0.5f);
            yield return new UnityEngine.WaitForSeconds(0.3f);
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(-45, 0, 0, UnityEngine.Space.World);
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(0, -UnityEngine.Mathf.Sqrt(2) / 2, -0.5f);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(direction,"down"))
        {
            // Down undoes up: it uses the inverse table and +45-degree halves, with a net move of
            // +1 in Z.
            this.rotToPerform = this.rotateDown;
            this.currentRotation = this.VectorMultiplication(this.currentRotation, this.rotToPerform);
            UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo = this.VectorMultiplication(UnityEngine.GameObject.Find("Player").GetComponent<Movement>().Ammo, this.rotToPerform);
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(45, 0, 0, UnityEngine.Space.World);
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(0, UnityEngine.Mathf.Sqrt(2) / 2, 0.5f);
            yield return new UnityEngine.WaitForSeconds(0.3f);
            UnityEngine.GameObject.Find("GameObject").transform.Rotate(45, 0, 0, UnityEngine.Space.World);
            UnityEngine.GameObject.Find("Player").transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(0, -UnityEngine.Mathf.Sqrt(2) / 2, 0.5f);
        }
        // Played once at the end of every call, after the second half-turn.
        UnityEngine.GameObject.Find("Cube").GetComponent<UnityEngine.AudioSource>().PlayOneShot(thudSound);
    }
    /// <summary>
    /// Returns a new array where result[i] is the dot product of vector with row i of RotToPerform.
    /// With a one-hot row, this copies the vector entry at the column holding the 1. Neither input
    /// is modified, and both need at least six entries.
    /// </summary>
    public virtual Array VectorMultiplication(Array vector, Array RotToPerform)
    {
        // Six zeroed slots; the loop below overwrites each one.
        Array result = (Array)new int[6];
        int sum;
        for (int i = 0; i < 6; i++)
        {
            sum = 0;
            object row = RotToPerform[i];
            // Rows built in the constructor are int[] rather than UnityScript Arrays, so they are
            // coerced before indexing.
            if (!(row is Array))
            {
                row = Boo.Lang.Runtime.RuntimeServices.Coerce(row, typeof(Array));
            }
            Array rotMat = (Array)row;
            for (int j = 0; j < 6; j++)
            {
                // Entries are stored boxed as object, so each is unboxed to int before
                // multiplying.
                int item = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(vector[j]);
                int baseItem = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(rotMat[j]);
                // Example: rotateRight row 1 is (0,0,1,0,0,0), so with vector [1,2,3,4,5,6] only
                // j=2 contributes, giving a sum of 3.
                sum += item * baseItem;
            }
            result[i] = sum;
        }
        return result;
    }
}
