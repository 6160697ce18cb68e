/*
 * Pairs an island id with a miner id as a protobuf message of two optional int fields. Both read 0
 * while unset and carry Specified flags. Their private ShouldSerialize and Reset methods leave
 * unset fields out when written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The mine of one island: which island and the id of its latest miner (0 while none is hired).
    /// </summary>
    [Serializable, ProtoContract(Name = "MIslandDigMine")]
    public class MIslandDigMine
    {
        private int? _isLandId;
        private int? _digMineId;

        public MIslandDigMine()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "isLandId", DataFormat = DataFormat.TwosComplement)]
        public int isLandId
        {
            // Reads 0 while unset, so check isLandIdSpecified before treating 0 as an island id.
            get { return this._isLandId ?? default(int); }
            set { this._isLandId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isLandIdSpecified
        {
            get { return this._isLandId != null; }
            set { if (value == (this._isLandId == null)) this._isLandId = value ? this.isLandId : (int?)null; }
        }

        private bool ShouldSerializeisLandId() { return isLandIdSpecified; }

        private void ResetisLandId() { isLandIdSpecified = false; }

        /// <summary>
        /// Id of the latest miner hired; 0 while none is.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "digMineId", DataFormat = DataFormat.TwosComplement)]
        public int digMineId
        {
            // Reads 0 both when a 0 was received and when the field is absent; digMineIdSpecified
            // separates the two cases.
            get { return this._digMineId ?? default(int); }
            set { this._digMineId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool digMineIdSpecified
        {
            get { return this._digMineId != null; }
            // Setting the flag to true while unset stores 0, which is then written explicitly;
            // setting it to false drops any held id.
            set { if (value == (this._digMineId == null)) this._digMineId = value ? this.digMineId : (int?)null; }
        }

        private bool ShouldSerializedigMineId() { return digMineIdSpecified; }

        private void ResetdigMineId() { digMineIdSpecified = false; }
    }
}
