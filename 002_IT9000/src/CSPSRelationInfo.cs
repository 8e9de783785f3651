/*
 * Models the series, parallel and synchronization groups of one machine model.
 * CSPSConfigInformation holds one list for each kind of group. Each group has an alias, a mode
 * byte starting at 0, and a list of CAliasInformation members, each carrying a name, a type byte
 * and a rate. Every constructor creates its member list empty. Series and parallel groups carry a
 * sync flag.
 */
using System.Collections.Generic;

namespace IT9000
{
    public class CAliasInformation
    {
        public CAliasInformation(string sname, byte itype)
        {
            AliasName = sname;
            AliasType = itype;
            // The rate is a double and starts at 0.0.
            fPerRate = 0.0;
        }
        public string AliasName;
        public byte AliasType;
        public double fPerRate;
    }
    public class CSeriesInformation
    {
        public CSeriesInformation(string name)
        {
            sAliasName = name;
            iModeType = 0;
            bSync = false;
            lAliasList = new List<CAliasInformation>();
        }

        public string sAliasName;
        public byte iModeType;
        public bool bSync;
        public List<CAliasInformation> lAliasList;
    }

    public class CParallelInformation
    {
        public CParallelInformation(string name)
        {
            sAliasName = name;
            iModeType = 0;
            bSync = false;
            lAliasList = new List<CAliasInformation>();
        }

        public string sAliasName;
        public byte iModeType;
        public bool bSync;
        public List<CAliasInformation> lAliasList;
    }

    //同步信息
    public class CSynchronizationInformation
    {
        public CSynchronizationInformation(string name)
        {
            sAliasName = name;
            iModeType = 0;
            // This group keeps a bSOrP flag in place of the bSync flag, and it also starts false.
            bSOrP = false;
            lAliasList = new List<CAliasInformation>();
        }

        public string sAliasName;
        public bool bSOrP;
        public byte iModeType;
        public List<CAliasInformation> lAliasList;
    }

    //所有的SPS信息
    public class CSPSConfigInformation
    {
        public CSPSConfigInformation()
        {
            lSeriesList = new List<CSeriesInformation>();
            lParallelList = new List<CParallelInformation>();
            lSynchronizationList = new List<CSynchronizationInformation>();
        }

        public List<CSeriesInformation> lSeriesList;

        public List<CParallelInformation> lParallelList;

        public List<CSynchronizationInformation> lSynchronizationList;
    }
}
