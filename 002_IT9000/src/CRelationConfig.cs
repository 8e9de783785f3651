/*
 * Records a relation of a given type and the channels it selects, each with a rate. No constructor
 * sets the list, so lSelectChannelList stays null until assigned.
 */
using System.Collections.Generic;

namespace IT9000
{
    public class CSetValuePerRate
    {
        public CSetValuePerRate()
        { }
        public string sAliasName;
        public float fPerRate;
    }

    public class CRelationConfig
    {
        public string RelationAlias;
        public string RelationType;
        public string sDeviceType;
        public string sDeviceName;
        public List<CSetValuePerRate> lSelectChannelList;
    }
}
