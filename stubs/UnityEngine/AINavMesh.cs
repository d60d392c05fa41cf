// Stand-in for the Unity engine (UnityEngine.AI): NavMesh keeps its settings, area costs, data and links; its data carries no geometry, so queries find nothing.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
    }

    public struct NavMeshQueryFilter
    {
    }

    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2,
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
        public NavMeshPathStatus status;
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
        internal int id;

        public bool valid
        {
            get { return NavMesh.links.ContainsKey(id); }
        }
    }

    public struct NavMeshBuildSettings
    {
        public int agentTypeID;
    }

    public struct NavMeshTriangulation
    {
        public Vector3[] vertices;
        public int[] indices;
    }

    public static class NavMesh
    {
        public delegate void OnNavMeshPreUpdate();

        public const int AllAreas = -1;

        public static OnNavMeshPreUpdate onPreUpdate;
        public static float avoidancePredictionTime;
        public static int pathfindingIterationsPerFrame;

        static readonly string[] areaNames = { "Walkable", "Not Walkable", "Jump" };
        static readonly float[] areaCosts = new float[32];
        internal static readonly Dictionary<int, NavMeshData> data = new Dictionary<int, NavMeshData>();
        internal static readonly Dictionary<int, NavMeshLinkData> links = new Dictionary<int, NavMeshLinkData>();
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
            links.Clear();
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
            return NoPath(path);
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            return NoPath(path);
        }

        static bool NoPath(NavMeshPath path)
        {
            path.corners = new Vector3[0];
            path.status = NavMeshPathStatus.PathInvalid;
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
            NavMeshTriangulation triangulation = new NavMeshTriangulation();
            triangulation.vertices = new Vector3[0];
            triangulation.indices = new int[0];
            return triangulation;
        }

        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData)
        {
            NavMeshDataInstance instance = new NavMeshDataInstance();
            instance.id = ++lastId;
            data[instance.id] = navMeshData;
            return instance;
        }

        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData, Vector3 position, Quaternion rotation)
        {
            return AddNavMeshData(navMeshData);
        }

        public static void RemoveNavMeshData(NavMeshDataInstance handle)
        {
            data.Remove(handle.id);
        }

        public static NavMeshLinkInstance AddLink(NavMeshLinkData link)
        {
            NavMeshLinkInstance instance = new NavMeshLinkInstance();
            instance.id = ++lastId;
            links[instance.id] = link;
            return instance;
        }

        public static NavMeshLinkInstance AddLink(NavMeshLinkData link, Vector3 position, Quaternion rotation)
        {
            return AddLink(link);
        }

        public static void RemoveLink(NavMeshLinkInstance handle)
        {
            links.Remove(handle.id);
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
