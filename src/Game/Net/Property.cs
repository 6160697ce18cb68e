/*
 * Lazily creates one shared Property through Singleton. The constructor calls the virtual OnStart,
 * so every construction runs OnStart, including the construction of a derived type.
 */
namespace Assets.Scripts.Game.Net
{
    public class Property
    {
        private static Property s_instance;

        public Property()
        {
            this.OnStart();
        }

        public static Property Singleton
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new Property();
                }
                return s_instance;
            }
        }

        public virtual void OnStart()
        {
        }
    }
}
