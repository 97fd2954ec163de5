using UnityEngine;

public class Move_lop1 : MonoBehaviour
{
    public float speed;
    Renderer MyRenderer;
    // Use this for initialization
    void Start() 
    {
        MyRenderer = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Repeat keeps the offset in [0,1). With speed 0.1 the texture wraps once every 10
        // seconds.
        float MyOffset = Mathf.Repeat(Time.time * speed, 1);
        Vector2 Offset = new Vector2(MyOffset, 0);
        // sharedMaterial changes the material used by every renderer that shares it.
        MyRenderer.sharedMaterial.SetTextureOffset("_MainTex", Offset);
    }
}
