/*
 * Each frame, places this object at the follows target's position plus the fixed world offset
 * (followx, followy, followz).
 */
using UnityEngine;

namespace GameEngine.Utils
{
	public class Follow : MonoBehaviour {

        public Transform follows;
        public float followx;
        public float followy;
        public float followz;
		
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Without a target the object stays where it is.
            if (follows != null)
            {
                transform.position = follows.transform.position + new Vector3(followx, followy, followz);
            }
        }
    }
}
