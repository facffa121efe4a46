/*
 * Stand-in for the engine's Animator, StateMachineBehaviour and AudioSource: bool parameters and
 * one state, entered on the animator's first frame, updated after and exited when it is destroyed;
 * sounds are logged.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private bool _entered;

        // The one state, as the scene gives it.
        public readonly List<StateMachineBehaviour> StateBehaviours = new List<StateMachineBehaviour>();
        public float StateLength;

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return _bools.TryGetValue(name, out value) && value;
        }

        private void Update()
        {
            AnimatorStateInfo info = new AnimatorStateInfo { length = StateLength };
            foreach (StateMachineBehaviour behaviour in StateBehaviours)
            {
                if (_entered)
                {
                    behaviour.OnStateUpdate(this, info, 0);
                }
                else
                {
                    behaviour.OnStateEnter(this, info, 0);
                }
            }
            _entered = true;
        }

        internal override void OnDestroyed()
        {
            if (!_entered)
            {
                return;
            }
            foreach (StateMachineBehaviour behaviour in StateBehaviours)
            {
                behaviour.OnStateExit(this, new AnimatorStateInfo { length = StateLength }, 0);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int priority;
        public bool playOnAwake;

        /// <summary>
        /// Logs the clip's name instead of playing a sound, and a null clip throws here, where
        /// Unity's AudioSource plays nothing.
        /// </summary>
        public void Play()
        {
            Debug.Log("AudioSource plays " + clip.name);
        }

        public void Pause()
        {
            Debug.Log("AudioSource pauses " + clip.name);
        }
    }

    public class AndroidJavaObject
    {
    }

    // Resolves a Java class name to the stand-in class of that full name and reaches its static
    // members by name.
    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly System.Type _class;

        public AndroidJavaClass(string className)
        {
            // Looks up the Java name as a .NET type of that full name in this assembly. An unknown
            // name throws TypeLoadException, where Unity throws AndroidJavaException.
            _class = typeof(AndroidJavaClass).Assembly.GetType(className, true);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)_class.GetField(fieldName).GetValue(null);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            _class.GetMethod(methodName).Invoke(null, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)_class.GetMethod(methodName).Invoke(null, args);
        }
    }
}
