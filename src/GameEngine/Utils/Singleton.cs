/*
 * Gives each subclass one static instance of T, built when the type initializes.
 */
using UnityEngine;

namespace GameEngine.Utils
{
    public class Singleton<T> where T : new()
    {
        protected static T instance = new T();
        protected Singleton() { }

    }
}
