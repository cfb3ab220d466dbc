using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;

    private Material m_Material;

    // Called when start
    protected virtual void Start()
    {
        // Disable if we don't support image effects
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            // Returns early because the shader check is pointless once disabled.
            return;
        }

        // Disable the image effect if the shader can't
        // run on the users graphics card
        if (!shader || !shader.isSupported)
        {
            enabled = false;
        }
    }

    protected Material material
    {
        get
        {
            // Created on first use, and created again after OnDisable destroys it.
            if (m_Material == null)
            {
                m_Material = new Material(shader);
                // Hidden and not saved, so it stays out of the scene and must be destroyed here.
                m_Material.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_Material;
        }
    }
    
    protected virtual void OnDisable()
    {
        if (m_Material)
        {
            // DestroyImmediate also works in edit mode, where this component runs.
            DestroyImmediate(m_Material);
        }
    }   
}
