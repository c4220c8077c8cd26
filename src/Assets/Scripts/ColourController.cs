/*
 * Darkens one colour group: makeDark looks up the objects named by color plus 1 to 4 and color
 * plus Light (Red1 to Red4 and RedLight by default), swaps their material and turns the light off.
 */
using UnityEngine;
[System.Serializable]
public class ColourController : MonoBehaviour {
    public string color;
    public ColourController () {
        color = "Red";
    }
    public void Start () {}
	public void Update () {}
    public void makeDark()
    {
        GameObject.Find(color+"1").GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/No Name");
        GameObject.Find(color+"2").GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/No Name");
        GameObject.Find(color+"3").GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/No Name");
        GameObject.Find(color+"4").GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/No Name");
        GameObject.Find(color+"Light").GetComponent<Light>().intensity = 0f;
    }
} //class ColourController
