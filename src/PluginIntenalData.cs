/*
 * Plain data types nested in PluginIntenalData hold face and thermal results and do nothing beyond
 * storage. The detection, comparison and temperature classes are per-event records with public
 * settable properties. The historical and statistics classes keep static lists, four selected
 * items each and counters, which any code in the process reads and writes directly.
 * PeopleCountData is the only type with a constructor.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VideoOS.Platform;
using System;

namespace BeltaBex
{
    public class PluginIntenalData
    {
        public class PeopleCountData
        {
            /// <summary>
            /// Stores the three arguments as given; the list is kept by reference, so changes the
            /// caller makes to it or to its collections show through this object.
            /// </summary>
            public PeopleCountData(int residenceTime, string axisXTitle, List<ObservableCollection<KeyValuePair<string, int>>> peopleAllList)
            {
                _residenceTime = residenceTime;
                _axisXTitle = axisXTitle;
                _peopleAllList = peopleAllList;
            }

            /// <summary>
            /// These two properties have private setters, so only the constructor sets them,
            /// whereas _peopleAllList is a public field that any caller can reassign.
            /// </summary>
            public int _residenceTime { get; private set; }
            public string _axisXTitle { get; private set; }
            public List<ObservableCollection<KeyValuePair<string, int>>> _peopleAllList;

        }

        public class FaceRecognitionDetectionData
        {
            public DateTime time { get; set; }
            public string gender { get; set; }
            /// <summary>
            /// A byte, so stored ages range from 0 through 255.
            /// </summary>
            public byte age { get; set; }
            public bool glasses { get; set; }
            public bool mask { get; set; }
            public bool beard { get; set; }
            public string expression { get; set; }
            /// <summary>
            /// Bitmap holds GDI+ resources and none of these classes dispose it, so whoever
            /// discards a record owns the image.
            /// </summary>
            public Bitmap sceneImage { get; set; }
        }

        public class FaceRecognitionCompareData
        {
            public string faceDatabaseName { get; set; }
            public string simirality { get; set; }
            public DateTime time { get; set; }
            public byte age { get; set; }
            public bool glasses { get; set; }
            public bool mask { get; set; }
            public bool beard { get; set; }
            public string expression { get; set; }
            public string gender { get; set; }
            public string name { get; set; }
            public DateTime birthday { get; set; }
            public string city { get; set; }
            public string country { get; set; }
            public string province { get; set; }
            public string address { get; set; }
            public string id { get; set; }
            public string idType { get; set; }
            public string notes { get; set; }
            public Bitmap sceneImage { get; set; }
            public Bitmap databaseImage { get; set; }
        }

        public class ThermalMeasureTemperatureData
        {
            public DateTime time { get; set; }
            public string HighTemp { get; set; }
            public int TempUnit { get; set; }
            public string IsOverTemp { get; set; }
            public string IsUnderTemp { get; set; }
            public Bitmap sceneImage { get; set; }
        }

        public class FaceRecognitionHistoricalData
        {
            /// <summary>
            /// These static lists start empty and last for the whole process; List&lt;T&gt; has no
            /// locking, so callers on different threads must coordinate access.
            /// </summary>
            public static List<FaceRecognitionDetectionData> faceDetectionData = new List<FaceRecognitionDetectionData>();
            public static List<FaceRecognitionCompareData> faceCompareData = new List<FaceRecognitionCompareData>();

            /// <summary>
            /// Four separate slots that start as null and are not filled here, so readers must
            /// handle null.
            /// </summary>
            public static VideoOS.Platform.Item selectedItem1 = null;
            public static VideoOS.Platform.Item selectedItem2 = null;
            public static VideoOS.Platform.Item selectedItem3 = null;
            public static VideoOS.Platform.Item selectedItem4 = null;
        }

        public class ThermalHistoricalData
        {
            public static List<ThermalMeasureTemperatureData> temperatureDataList = new List<ThermalMeasureTemperatureData>();

            public static VideoOS.Platform.Item selectedItem1 = null;
            public static VideoOS.Platform.Item selectedItem2 = null;
            public static VideoOS.Platform.Item selectedItem3 = null;
            public static VideoOS.Platform.Item selectedItem4 = null;
        }

        public class ThermalHistoricalStatiticsData
        {
            /// <summary>
            /// The counters start at zero, and this class never resets them.
            /// </summary>
            public static int totalMeasNum = 0;
            public static int normalTempNum = 0;
            public static int abnormalTempNum = 0;
        }
    }
}
