/*
 * Carries an optional int whichDay (field 1) and an optional bool canReceiveToday (field 2) and
 * reports message id 1802; nullable backing fields keep an unsent value apart from 0 or false.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Login bonus state: the day reached and whether today's bonus is still open.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCLoginBonus")]
    public class SCLoginBonus : MsgBase
    {
        private int? _whichDay;
        private bool? _canReceiveToday;

        public SCLoginBonus()
        {
        }

        /// <summary>
        /// Day of the seven-day run, counted from 1.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "whichDay", DataFormat = DataFormat.TwosComplement)]
        public int whichDay
        {
            // Reads 0 when absent, which lies outside the 1-based day count, so 0 here means no
            // day was sent unless whichDaySpecified says otherwise.
            get { return _whichDay ?? default(int); }
            set { _whichDay = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool whichDaySpecified
        {
            get { return _whichDay != null; }
            set { if (value == (_whichDay == null)) _whichDay = value ? whichDay : (int?)null; }
        }

        /// <summary>
        /// protobuf-net asks this before writing field 1, so an unset day is omitted rather than
        /// sent as 0.
        /// </summary>
        private bool ShouldSerializewhichDay() { return whichDaySpecified; }

        private void ResetwhichDay() { whichDaySpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "canReceiveToday", DataFormat = DataFormat.Default)]
        public bool canReceiveToday
        {
            // False both when the bonus is not open and when the field was not sent;
            // canReceiveTodaySpecified separates the two.
            get { return _canReceiveToday ?? default(bool); }
            set { _canReceiveToday = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool canReceiveTodaySpecified
        {
            get { return _canReceiveToday != null; }
            set { if (value == (_canReceiveToday == null)) _canReceiveToday = value ? canReceiveToday : (bool?)null; }
        }

        private bool ShouldSerializecanReceiveToday() { return canReceiveTodaySpecified; }

        private void ResetcanReceiveToday() { canReceiveTodaySpecified = false; }

        public override int _msgid()
        {
            return 1802;
        }
    }
}
