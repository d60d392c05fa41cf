// Stand-in for the Unity engine (UnityEngine.AI): NavMesh keeps its settings, area costs and data; its data carries no geometry, so queries find nothing.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
    }

    public struct NavMeshQueryFilter
    {
    }

    public sealed class NavMeshPath
    {
    }

    public sealed class NavMeshData : Object
    {
    }

    public struct NavMeshLinkData
    {
    }

    /// <summary>Handle of data added to the NavMesh; valid until removed.</summary>
    public struct NavMeshDataInstance
    {
        internal int id;

        public bool valid
        {
            get { return NavMesh.data.ContainsKey(id); }
        }
    }

    public struct NavMeshLinkInstance
    {
    }

    public struct NavMeshBuildSettings
    {
        public int agentTypeID;
    }

    public struct NavMeshTriangulation
    {
    }

    public static class NavMesh
    {
        public delegate void OnNavMeshPreUpdate();

        public const int AllAreas = -1;

        public static OnNavMeshPreUpdate onPreUpdate;
        public static float avoidancePredictionTime;
        public static int pathfindingIterationsPerFrame;

        /// <summary>
        /// Only the three built-in area names are known, so a name that Unity's project settings
        /// give to another area yields -1 here.
        /// </summary>
        static readonly string[] areaNames = { "Walkable", "Not Walkable", "Jump" };
        static readonly float[] areaCosts = new float[32];
        internal static readonly Dictionary<int, NavMeshData> data = new Dictionary<int, NavMeshData>();
        static readonly List<NavMeshBuildSettings> settings = new List<NavMeshBuildSettings>();
        static int lastId;

        static NavMesh()
        {
            SetDefaults();
        }

        /// <summary>Unity's defaults: every area costs 1, one agent type ("Humanoid", id 0), no data.</summary>
        internal static void SetDefaults()
        {
            onPreUpdate = null;
            avoidancePredictionTime = 2f;
            pathfindingIterationsPerFrame = 100;
            for (int i = 0; i < areaCosts.Length; i++)
            {
                areaCosts[i] = 1f;
            }
            data.Clear();
            settings.Clear();
            settings.Add(new NavMeshBuildSettings());
            lastId = 0;
        }

        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, NavMeshQueryFilter filter)
        {
            hit = new NavMeshHit();
            return false;
        }

        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit();
            return false;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, NavMeshQueryFilter filter, NavMeshPath path)
        {
            return false;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            return false;
        }

        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, NavMeshQueryFilter filter)
        {
            hit = new NavMeshHit();
            return false;
        }

        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit();
            return false;
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, NavMeshQueryFilter filter)
        {
            hit = new NavMeshHit();
            return false;
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit();
            return false;
        }

        public static void SetAreaCost(int areaIndex, float cost)
        {
            areaCosts[areaIndex] = cost;
        }

        public static float GetAreaCost(int areaIndex)
        {
            return areaCosts[areaIndex];
        }

        /// <summary>The area's index, or -1 for an unknown name.</summary>
        public static int GetAreaFromName(string areaName)
        {
            return System.Array.IndexOf(areaNames, areaName);
        }

        public static NavMeshTriangulation CalculateTriangulation()
        {
            return new NavMeshTriangulation();
        }

        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData)
        {
            NavMeshDataInstance instance = new NavMeshDataInstance();
            instance.id = ++lastId;
            data[instance.id] = navMeshData;
            return instance;
        }

        /// <summary>
        /// The position and rotation are ignored, unlike Unity, which places the data at that pose.
        /// This overload gives the same kind of handle as the one above.
        /// </summary>
        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData, Vector3 position, Quaternion rotation)
        {
            return AddNavMeshData(navMeshData);
        }

        public static void RemoveNavMeshData(NavMeshDataInstance handle)
        {
            data.Remove(handle.id);
        }

        /// <summary>
        /// The link is not recorded and the handle it returns is empty, whereas Unity adds the link
        /// to the NavMesh. RemoveLink likewise does nothing.
        /// </summary>
        public static NavMeshLinkInstance AddLink(NavMeshLinkData link)
        {
            return new NavMeshLinkInstance();
        }

        public static NavMeshLinkInstance AddLink(NavMeshLinkData link, Vector3 position, Quaternion rotation)
        {
            return new NavMeshLinkInstance();
        }

        public static void RemoveLink(NavMeshLinkInstance handle)
        {
        }

        public static NavMeshBuildSettings CreateSettings()
        {
            NavMeshBuildSettings created = new NavMeshBuildSettings();
            created.agentTypeID = ++lastId;
            settings.Add(created);
            return created;
        }

        public static void RemoveSettings(int agentTypeID)
        {
            settings.RemoveAll(s => s.agentTypeID == agentTypeID);
        }

        /// <summary>An unknown id gives settings with agentTypeID -1.</summary>
        public static NavMeshBuildSettings GetSettingsByID(int agentTypeID)
        {
            int index = settings.FindIndex(s => s.agentTypeID == agentTypeID);
            return GetSettingsByIndex(index);
        }

        public static int GetSettingsCount()
        {
            return settings.Count;
        }

        public static NavMeshBuildSettings GetSettingsByIndex(int index)
        {
            if (index < 0 || index >= settings.Count)
            {
                NavMeshBuildSettings none = new NavMeshBuildSettings();
                none.agentTypeID = -1;
                return none;
            }
            return settings[index];
        }

        /// <summary>"Humanoid" for the built-in agent type, "" for created ones, null for an unknown id.</summary>
        public static string GetSettingsNameFromID(int agentTypeID)
        {
            if (settings.FindIndex(s => s.agentTypeID == agentTypeID) < 0)
            {
                return null;
            }
            return agentTypeID == 0 ? "Humanoid" : string.Empty;
        }
    }
}
