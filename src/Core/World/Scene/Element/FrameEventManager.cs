/*
 * Loads and caches three kinds of text config through AssetsManager callbacks: frame event lists
 * per animation, model tables keyed by type number, and one shared model scale table. Init must
 * run first, because it registers the command names that ParseFrameEvent maps to FrameCommand
 * subclasses and starts the scale config load. Each Load method returns at once, and its Get
 * counterpart returns null until the callback has parsed and stored the result; the TextAsset is
 * unloaded after parsing. All three parsers strip carriage returns and skip blank lines and lines
 * starting with //.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.World.Scene.Element.Command;
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Element
{
    public class FrameEventManager : BaseManager
    {
        public static FrameEventManager Instance
        {
            get { return SingletonProvider<FrameEventManager>.Instance; }
        }

        /// <summary>
        /// Guards Init so the command table is filled only once; a second RegFrameCommand would
        /// make Dictionary.Add throw on the repeated keys.
        /// </summary>
        private bool isInit;

        /// <summary>
        /// Parsed event lists keyed by the name passed to LoadFramEvent, which
        /// GetFrameEventDataList looks up as animName.
        /// </summary>
        private readonly Dictionary<string, List<FrameEventData>> frameEventDataDict =
            new Dictionary<string, List<FrameEventData>>();

        /// <summary>
        /// Model tables keyed by config name, each mapping a model type number to its ModelData.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, ModelData>> modelDataDict =
            new Dictionary<string, Dictionary<int, ModelData>>();
        
        /// <summary>
        /// Scale entries keyed by model name, all filled from the one scale config.
        /// </summary>
        private readonly Dictionary<string, ModelScale> modelScaleDataDict =
            new Dictionary<string, ModelScale>();

        /// <summary>
        /// Maps the command names used in frame event files to the FrameCommand subclass to
        /// instantiate.
        /// </summary>
        private readonly Dictionary<string, Type> frameCommandDict = new Dictionary<string, Type>();

        public override void Init()
        {
            if (isInit)
            {
                return;
            }
            // Commands must be registered before any frame event text is parsed, or every command
            // name resolves to null.
            RegFrameCommand();
            LoadModelScaleConfig();
            isInit = true;
        }
        
        //帧事件加载
        public void LoadFramEvent(string frameEventDataName)
        {
            if (frameEventDataDict.ContainsKey(frameEventDataName))
            {
                return;
            }

            if (string.IsNullOrEmpty(frameEventDataName))
            {
                return;
            }
            // Loading is asynchronous, so a second call made before the callback runs passes the
            // key check and its callback then replaces the stored entry.
            AssetsManager.Instance.LoadFrameEvent(frameEventDataName, delegate(TextAsset textAsset)
            {
                if (textAsset != null)
                {
                    // Frame event files are parsed in trigger mode, so each event carries a begin
                    // and an end frame.
                    List<FrameEventData> tempList = ParseFrameEvent(
                        textAsset.text,
                        true,
                        frameEventDataName
                    );
                    
                    frameEventDataDict[frameEventDataName] = tempList;
                    
                    Resources.UnloadAsset(textAsset);
                }
            });
        }
        
        //帧事件解析
        public List<FrameEventData> ParseFrameEvent(string content, bool triggerMode, string frameEventDataName)
        {
            // A line may hold several events back to back, each as tab-separated fields: begin
            // frame and end frame (trigger mode only), command name, then a comma-separated
            // parameter string. Example: "10\t20\tshake_camera\tstart" gives BeginFrame 10,
            // EndFrame 20 and a CmdShakeCamera with mode "start".
            List<FrameEventData> list = new List<FrameEventData>(128);
            
            int lineIndex = 0;
            foreach (var line in content.Split('\n'))
            {
                // Skipped lines are counted too, so warnings report the line's position in the
                // file.
                lineIndex++;

                string validLine = line.Replace("\r", string.Empty);
                if (validLine == string.Empty || validLine.IndexOf("//", StringComparison.Ordinal) == 0)
                {
                    continue;
                }
                
                int offset = 0;
                string[] partList = validLine.Split('\t');
                // Each pass reads one event from offset until the fields run out; an event cut
                // short by the end of the line is dropped without a warning.
                while (true)
                {
                    // Empty fields from repeated tabs are skipped only before an event's first
                    // field, not between its fields.
                    for (; partList.Length != offset && partList[offset] == string.Empty; offset++)
                    {
                    }
                    
                    FrameEventData data = new FrameEventData();

                    if (triggerMode)
                    {
                        if (offset == partList.Length)
                        {
                            break;
                        }
                        
                        int beginFrame;
                        // A bad number is logged but does not stop parsing: TryParse leaves 0, and
                        // 0 is stored as the frame.
                        if (!int.TryParse(partList[offset++], out beginFrame))
                        {
                            Debug.LogWarning(frameEventDataName + ":invalid begin frame, at line " + lineIndex);
                        }
                        data.BeginFrame = beginFrame;

                        if (offset == partList.Length)
                        {
                            break;
                        }
                        
                        int endFrame;
                        if (!int.TryParse(partList[offset++], out endFrame))
                        {
                            Debug.LogWarning(frameEventDataName + ":invalid end frame, at line " + lineIndex);
                        }
                        data.EndFrame = endFrame;
                    }

                    // cmd
                    if (offset == partList.Length)
                    {
                        break;
                    }
                    
                    string cmdName = partList[offset++];
                    // An unknown name gives a null command; the event is still added, with Cmd
                    // null, if its parameter field is present.
                    FrameCommand cmd = Create(cmdName);
                    if (cmd == null)
                    {
                        Debug.LogWarning(frameEventDataName + ":invalid command, at line " + lineIndex);
                    }

                    // param list
                    if (offset == partList.Length)
                    {
                        break;
                    }
                    
                    string paramList = partList[offset++];
                    // One space after each comma is removed, so "1, 2" and "1,2" both split into
                    // "1" and "2".
                    paramList = paramList.Replace(", ", ",");
                    string[] paramListSpl = paramList.Split(',');

                    // A rejected parameter list is only logged; the event is still added with the
                    // command.
                    if (cmd != null && !cmd.Parse(paramListSpl))
                    {
                        Debug.LogWarning(frameEventDataName + ":invalid param, at line " + lineIndex);
                    }

                    data.Cmd = cmd;
                    
                    list.Add(data);
                }
            }

            return list;
        }
        
        /// <summary>
        /// Same pattern as LoadFramEvent: cached by name and parsed in the load callback, and
        /// GetModelConfig returns null until then.
        /// </summary>
        public void LoadModelConfig(string name)
        {
            if (modelDataDict.ContainsKey(name))
            {
                return;
            }

            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            AssetsManager.Instance.LoadModelConfig(name, delegate(TextAsset textAsset)
            {
                if (textAsset != null)
                {
                    Dictionary<int, ModelData> tempDic = ParseModelConfig(textAsset.text);

                    modelDataDict[name] = tempDic;
                        
                    Resources.UnloadAsset(textAsset);
                }
            });
        }
        
        public Dictionary<int, ModelData> ParseModelConfig(string content)
        {
            // This local dictionary hides the field of the same name; LoadModelConfig stores the
            // returned result into the field.
            Dictionary<int, ModelData> modelDataDict = new Dictionary<int, ModelData>();
            
            int lineIndex = 0;
            foreach (var line in content.Split('\n'))
            {
                lineIndex++;

                string validLine = line.Replace("\r", string.Empty);
                if (validLine == string.Empty || validLine.IndexOf("//", StringComparison.Ordinal) == 0)
                {
                    continue;
                }

                string[] partList = validLine.Split('\t');

                // Columns are type, rotation, scale, pos and height, then optional offset, offsetY
                // and texture scale, which default to 0, 0 and 1. Example: "3\t90\t1.5\t0.2\t2"
                // gives Type 3, Rotation 90, Scale 1.5, Offset 0 and TextureScale 1.
                if (partList.Length == 5 || partList.Length == 6 || partList.Length == 7 || partList.Length == 8)
                {
                    string type = partList[0];
                    string angle = partList[1];
                    string scale = partList[2];
                    string pos = partList[3];
                    string height = partList[4];
                    string offset = partList.Length < 6 ? "0" : partList[5];
                    string offsetY = partList.Length < 7 ? "0" : partList[6];
                    string textureScale = partList.Length < 8 ? "1" : partList[7];

                    ModelData data = new ModelData();
                    // int.Parse and float.Parse throw FormatException on a malformed number, which
                    // ends the whole parse.
                    data.Type          = int.Parse(type);
                    data.Rotation      = int.Parse(angle);
                    // float.Parse uses the invariant culture, so "." is the decimal separator
                    // whatever the device locale.
                    data.Scale         = float.Parse(scale, CultureInfo.InvariantCulture);
                    data.Pos           = float.Parse(pos, CultureInfo.InvariantCulture);
                    data.Height        = float.Parse(height, CultureInfo.InvariantCulture);
                    data.Offset        = float.Parse(offset, CultureInfo.InvariantCulture);
                    data.OffsetY       = float.Parse(offsetY, CultureInfo.InvariantCulture);
                    data.TextureScale  = float.Parse(textureScale, CultureInfo.InvariantCulture);
                    // A repeated type number makes Add throw ArgumentException.
                    modelDataDict.Add(data.Type, data);
                }
                else
                {
                    // Lines with fewer than 5 or more than 8 fields are logged and skipped.
                    Debug.Log("line error:" + validLine);
                }
            }

            return modelDataDict;
        }

        public Dictionary<int, ModelData> GetModelConfig(string name)
        {
            Dictionary<int, ModelData> ret = null;
            modelDataDict.TryGetValue(name, out ret);
            return ret;
        }

        /// <summary>
        /// Called from Init; the scale table stays empty, and GetModelScaleConfig returns null,
        /// until the callback runs.
        /// </summary>
        public void LoadModelScaleConfig()
        {
            AssetsManager.Instance.LoadModelScaleConfig(delegate(TextAsset textAsset)
            {
                if (textAsset != null)
                {
                    ParseModelScaleConfig(textAsset.text);
                    Resources.UnloadAsset(textAsset);
                }
            });
        }
        
        public void ParseModelScaleConfig(string content)
        {
            int lineIndex = 0;
            foreach (var line in content.Split('\n'))
            {
                lineIndex++;

                string validLine = line.Replace("\r", string.Empty);
                if (validLine == string.Empty || validLine.IndexOf("//", StringComparison.Ordinal) == 0)
                {
                    continue;
                }

                // Fields are split on single spaces, so two spaces in a row make an empty field, a
                // count other than 2, and a skipped line.
                string[] partList = validLine.Split(' ');

                if (partList.Length == 2)
                {
                    string name = partList[0];
                    string scale = partList[1];

                    ModelScale data = new ModelScale();
                    data.Name          = name;
                    data.Scale         = float.Parse(scale, CultureInfo.InvariantCulture);
                    // Entries go straight into the shared field, so a name repeated in the file,
                    // or a second parse of the same content, makes Add throw ArgumentException.
                    modelScaleDataDict.Add(data.Name, data);
                }
                else
                {
                    Debug.Log("line error:" + validLine);
                }
            }
        }

        public ModelScale GetModelScaleConfig(string name)
        {
            ModelScale ret = null;
            modelScaleDataDict.TryGetValue(name, out ret);
            return ret;
        }
        
        /// <summary>
        /// Nothing is released here; the cached dictionaries stay filled.
        /// </summary>
        public override void Destroy()
        {

        }
        
        /// <summary>
        /// Returns null for names that were never loaded or are still loading.
        /// </summary>
        public List<FrameEventData> GetFrameEventDataList(string animName)
        {
            List<FrameEventData> ret = null;
            frameEventDataDict.TryGetValue(animName, out ret);
            return ret;
        }
        
        
        private void RegFrameCommand()
        {
            // Names are matched case-sensitively, and each type needs a public parameterless
            // constructor for Activator.CreateInstance in Create.
            frameCommandDict.Add("shake_camera", typeof(CmdShakeCamera));
            frameCommandDict.Add("set_char_tint_color", typeof(CmdSetCharTintColor));
            frameCommandDict.Add("play_music", typeof(CmdPlayMusic));
            frameCommandDict.Add("play_effect", typeof(CmdPlayEffect));
            frameCommandDict.Add("play_fly_effect", typeof(CmdPlayFlyEffect));
            frameCommandDict.Add("stop_effect", typeof(CmdStopEffect));
            frameCommandDict.Add("play_anim", typeof(CmdPlayAnim));
            frameCommandDict.Add("commit_end", typeof(CmdCommitEnd));
            frameCommandDict.Add("commit_result", typeof(CmdCommitResult));
            frameCommandDict.Add("change_camera_clear_color", typeof(CmdChangeCameraClearColor));
            frameCommandDict.Add("change_camera_clip_plane", typeof(CmdChangeCameraClipPlane));
            frameCommandDict.Add("change_camera_fov", typeof(CmdChangeCameraFov));
            frameCommandDict.Add("change_fog_color", typeof(CmdChangeFogColor));
            frameCommandDict.Add("change_fog_dist", typeof(CmdChangeFogDist));
        }


        /// <summary>
        /// Returns null for unregistered names instead of throwing; ParseFrameEvent reports that as
        /// an invalid command.
        /// </summary>
        private FrameCommand Create(string cmdName)
        {
            FrameCommand ret = null;

            Type type;
            frameCommandDict.TryGetValue(cmdName, out type);

            if (type != null)
            {
                ret = (FrameCommand)System.Activator.CreateInstance(type);
            }
            return ret;
        }
        
        /// <summary>
        /// Keeps the text before the first space, so "idle 2" becomes "idle"; a name without spaces
        /// comes back unchanged.
        /// </summary>
        public static string TrimName(string name)
        {
            int index = name.IndexOf(' ');
            if (index != -1)
            {
                name = name.Substring(0, index);
            }

            return name;
        }
    }
}
