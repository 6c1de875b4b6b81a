// A stand-in for the Unity engine (not Unity's code): sound, particles and line renderers. They
// keep what they are told and log what was played, emitted and drawn (see sceneStandIn).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        float m_Volume = 1f;

        // 0..1, as in Unity.
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            sceneStandIn.sounds.Add(new sceneStandIn.soundEntry { clip = clip.name, volume = volume * volumeScale });
        }
    }

    //============================================
    public class ParticleSystem : Component
    {
        float m_SimulationSpeed = 1f;

        public MainModule main { get { return new MainModule(this); } }

        public void Emit(int count)
        {
            if (!gameObject.activeInHierarchy) return;
            sceneStandIn.bursts.Add(new sceneStandIn.burstEntry { emitter = name, count = count, position = transform.position });
        }

        // A struct whose properties write through to its particle system, as in Unity.
        public struct MainModule
        {
            readonly ParticleSystem m_ParticleSystem;

            internal MainModule(ParticleSystem particleSystem) { m_ParticleSystem = particleSystem; }

            public float simulationSpeed
            {
                get { return m_ParticleSystem.m_SimulationSpeed; }
                set { m_ParticleSystem.m_SimulationSpeed = value; }
            }
        }
    }

    //============================================
    public class Renderer : Component
    {
        Material m_Material;

        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        // This renderer's own material, made on first use.
        public Material material
        {
            get
            {
                if (m_Material == null) m_Material = new Material { name = name };
                return m_Material;
            }
            set { m_Material = value; }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, value); }
        }

        // Setting the last position draws the beam (logged while the object is active).
        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
            if (index == m_Positions.Length - 1 && index > 0 && gameObject.activeInHierarchy)
                sceneStandIn.beams.Add(new sceneStandIn.beamEntry { name = name, from = m_Positions[0], to = position });
        }
    }
}
