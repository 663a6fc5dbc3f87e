/*
 * Builds a tree of bill chapters, where each node holds its chapter info (code and name), a local
 * id, its depth, its own bill entries and its child chapters. AddChild links a child to its parent
 * and gives it a depth one greater than the parent's, so the tree has to be built from the root
 * downward. GetChapterById searches down the tree, and GetChapterName walks up through the
 * parents.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace SelreNo
{
    //定额章节
    public class CLBBillDirectory : IDisposable
    {
        //基础信息。和服务器端通讯的结构体
        SLBTJChapterInfo m_ChapterInfo;

        //本地唯一Id
        int m_nDirId;

        //目录深度
        int m_nDepth;

        //清单数据
        List<SLBBillData> m_vData;

        //子目录
        List<CLBBillDirectory> m_vChild;

        //系统库
        bool m_bSys;

        //父目录 
        CLBBillDirectory m_pParent;

        /// <summary>
        /// A new node starts as a root: depth 0, no parent, no bills or children. The code goes
        /// into the order id and the name into the chapter name.
        /// </summary>
        public CLBBillDirectory(string strName, string strCode, int nDirId)
        {
            m_nDirId = nDirId;
            m_nDepth = 0;
            m_vData = new List<SLBBillData>();
            m_vChild = new List<CLBBillDirectory>();
            m_pParent = null;
            //基础信息
            m_ChapterInfo = new SLBTJChapterInfo();
            m_ChapterInfo.strOrderID = strCode;
            m_ChapterInfo.strChapterName = strName;
        }

        /// <summary>
        /// The finalizer is empty, so Dispose's SuppressFinalize only skips a call that does
        /// nothing.
        /// </summary>
        ~CLBBillDirectory()
        {
        }
        public void AddData(SLBBillData pData)
        {
            if (pData != null)
            {
                // A null entry is ignored and not added.
                m_vData.Add(pData);
            }
        }

        public void AddChild(CLBBillDirectory p)
        {
            if (p != null)
            {
                m_vChild.Add(p);

                p.m_pParent = this;
                // Depth is fixed when the child is attached and comes from this node's current
                // depth. Nodes already below p keep their old depths, so attach parents before
                // their children. Example: root 0, then child 1, then grandchild 2.
                p.m_nDepth = m_nDepth + 1;
            }
        }
        public List<SLBBillData> GetQuota()
        {
            // Returns the live list, so a caller that adds to it changes this chapter directly.
            return m_vData;
        }

        public List<CLBBillDirectory> GetChildChapter()
        {
            return m_vChild;
        }

        public CLBBillDirectory GetParentChapter()
        {
            return m_pParent;
        }

        public SLBTJChapterInfo GetChapterInfo()
        {
            return m_ChapterInfo;
        }

        public int GetChapterDirId()
        {
            return m_nDirId;
        }

        public int GetChapterDirDepth()
        {
            return m_nDepth;
        }

        //检查是否是系统库
        public bool IsSystemLib()
        {
            return m_bSys;
        }

        //按照Id获取章目录
        public CLBBillDirectory GetChapterById(int nId)
        {
            // Pre-order depth-first search: this node is checked first, then each child subtree in
            // insertion order. The first match wins, so with duplicate ids the earliest one in
            // that order is returned. Returns null if nothing in the subtree matches.
            if (m_nDirId == nId)
            {
                return this;
            }

            foreach (var p in m_vChild)
            {
                var item = p.GetChapterById(nId);
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }

        //获取从大章开始到当前章位置为止的所有章节目录名称
        public SLBTJChapterInfo GetChapterName(int nDepth)
        {
            // Walks up through the parents to the first node whose depth is at most nDepth and
            // returns that node's info. Example: on a depth-3 node with nDepth 1, it returns the
            // depth-1 ancestor. If nDepth is at or above this node's own depth, it returns its own
            // info.
            if (m_nDepth <= nDepth)
            {
                return m_ChapterInfo;
            }
            else
            {
                if (m_pParent != null)
                {
                    return m_pParent.GetChapterName(nDepth);
                }
                else
                {
                    // Reached when no node on the path up has depth within nDepth, for example
                    // with a negative nDepth at the depth-0 root. An empty info object is returned
                    // in that case, not null.
                    return new SLBTJChapterInfo();
                }
            }
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            // Releases nothing; the node holds only managed references.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
