// Stand-in for Unity's Behaviour: a component that can be switched on and off.
namespace UnityEngine
{
    /// <summary>
    /// isActiveAndEnabled is internal here, while Unity's Behaviour exposes it as public.
    /// </summary>
    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started, isOn;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                PlayerLoop.Refresh(gameObject);
            }
        }

        internal bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }

        internal override Component Clone()
        {
            Behaviour copy = (Behaviour)base.Clone();
            copy.awoken = copy.started = copy.isOn = false;
            return copy;
        }
    }
}
