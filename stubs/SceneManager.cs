// Stand-in for Unity's scene loading and player loop: one loaded scene, the objects made since it
// began. The host builds a scene, steps frames and reads `loading` to see which scene the code asked for.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string loading;
        static double time;
        static List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

        /// <summary>
        /// Unlike Unity, loads nothing: drops objects and invokes and records the name in loading.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject ended in objects.ToArray())
            {
                if (ended.activeInHierarchy) ended.SendMessage("OnDisable");
            }
            objects.Clear();
            invokes.Clear();
            loading = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            // Unlike Unity, the build index becomes a name: 3 gives "3".
            LoadScene(sceneBuildIndex.ToString());
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float delay)
        {
            invokes.Add((behaviour, method, time + delay));
        }

        public static void Step(float frameTime)
        {
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (GameObject stepped in objects.ToArray())
            {
                foreach (Component component in stepped.components.ToArray())
                {
                    if (!(component is MonoBehaviour behaviour) || loading != null || !stepped.activeInHierarchy) continue;
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Message("Start");
                    }
                    behaviour.Message("Update");
                }
            }
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.due > time || loading != null) continue;
                invokes.Remove(invoke);
                invoke.behaviour.Message(invoke.method);
            }
        }
    }
}
