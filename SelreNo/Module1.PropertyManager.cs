/*
 * Forwards file deletion and directory creation to their W-suffixed counterparts, and manages one
 * property manager held in a static pointer. GetPropertyManager allocates and constructs it on
 * first use; ReleasePropertyManager destructs it, frees it and clears the pointer, so a later get
 * builds a fresh one.
 */
using SelreNo;

internal partial class Module1
{
    internal static unsafe int DeleteFile(char* lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    internal static unsafe CECPropertyManager* GetPropertyManager()
    {
        if (propertyManagerInstance == null)
        {
            CECPropertyManager* memory = (CECPropertyManager*)@new(64ul);
            bool constructed = false;
            CECPropertyManager* instance;
            try
            {
                // A failed allocation stores null, so the next call tries again.
                instance = memory != null ? ConstructPropertyManager(memory) : null;
                constructed = true;
            }
            finally
            {
                // If construction throws, the raw 64-byte block is freed before the exception
                // propagates and the static pointer stays null.
                if (!constructed)
                {
                    delete((void*)memory, 64ul);
                }
            }
            propertyManagerInstance = instance;
        }
        return propertyManagerInstance;
    }

    internal static unsafe void ReleasePropertyManager()
    {
        if (propertyManagerInstance != null)
        {
            CECPropertyManager* instance = propertyManagerInstance;
            DestructPropertyManager(propertyManagerInstance);
            // The block is freed only after the destructor runs, using the same 64-byte size as
            // the allocation.
            delete((void*)instance, 64ul);
            propertyManagerInstance = null;
        }
    }
}
