// Stand-in for the Unity engine (not Unity itself): physics queries on sphere colliders, and layer
// names read from ProjectSettings/TagManager.asset.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collision
    {
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>The nearest collider on the ray within the distance; a ray that starts inside a sphere misses it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            var along = direction.normalized;
            foreach (var collider in Engine.Live<Collider>().Where(c => InMask(c, layerMask)))
            {
                var toCentre = collider.transform.position - origin;
                // Every collider is treated here as a sphere of Radius around its transform
                // position, whatever its shape would be in Unity, and the hit distance is where
                // the ray enters that sphere.
                float r = collider.Radius, centre = Vector3.Dot(toCentre, along);
                float missBy = Vector3.Dot(toCentre, toCentre) - centre * centre;
                if (toCentre.magnitude <= r || centre < 0f || missBy > r * r)
                    continue;
                float distance = centre - MathF.Sqrt(r * r - missBy);
                if (distance <= maxDistance)
                    (hitInfo.collider, maxDistance) = (collider, distance);
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Engine.Live<Collider>().Any(c => InMask(c, layerMask) && Overlap(c, position, radius));

        internal static bool InMask(Collider collider, int layerMask) => (layerMask & (1 << collider.gameObject.layer)) != 0;

        internal static bool Overlap(Collider collider, Vector3 position, float radius) =>
            (collider.transform.position - position).magnitude < collider.Radius + radius;
    }

    public struct LayerMask
    {
        static string[] names;

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new() { value = value };

        /// <summary>-1 for a name that the project does not define.</summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(names ??= ReadLayers(), layerName);

        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(NameToLayer).Where(layer => layer >= 0).Aggregate(0, (mask, layer) => mask | 1 << layer);

        /// <summary>The layers list of the nearest ProjectSettings/TagManager.asset above the program.</summary>
        static string[] ReadLayers()
        {
            // Unity gets layer names from the project's settings. This stub reads the first
            // TagManager.asset found walking up from the program folder, and without one, every
            // name gives -1.
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var file = Path.Combine(dir.FullName, "ProjectSettings", "TagManager.asset");
                if (File.Exists(file))
                    return File.ReadLines(file).SkipWhile(line => line.Trim() != "layers:").Skip(1)
                        .TakeWhile(line => line.TrimStart().StartsWith('-')).Select(line => line.Trim().TrimStart('-').Trim()).ToArray();
            }
            return Array.Empty<string>();
        }
    }
}
