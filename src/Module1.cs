internal partial class Module1 {
    /// <summary>
    /// A null language object leaves the controls untouched. The font is set on any control that
    /// has a Font property; the text is set only when the lookup returns a non-empty string.
    /// </summary>
    internal static void ApplyLocalizedControlsPass1(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps) {
        System.Reflection.PropertyInfo pi = null;
        string s = null;

        if (pLang == null) return;

        foreach (var map in maps) {
            object c = map.control;
            //设置控件字体
            pi = c.GetType().GetProperty("Font");
            if (pi != null) {
                pi.SetValue(c, pLang.GetFont(), null);
            }

            //设置控件文字
            s = pLang.GetStringFromXML(map.strID);
            // An empty lookup result keeps the control's existing text instead of blanking it.
            if (s == "") continue;
            c.GetType().GetProperty("Text").SetValue(c, s, null);
        }
    }

    /// <summary>
    /// Zeroes every field of the state block by fixed byte offsets; the only nonzero default is the
    /// int at offset 916, set to 1. The layout must match BufferState exactly, or the writes land
    /// on the wrong fields.
    /// </summary>
    internal static unsafe BufferState* InitBufferState(BufferState* result) {
        byte* p = (byte*)result;
        *(int*)p = 0;
        memset(p + 4, 0, 130u);
        memset(p + 134, 0, 66u);
        memset(p + 200, 0, 66u);
        memset(p + 266, 0, 130u);
        memset(p + 396, 0, 514u);
        *(int*)(p + 912) = 0;
        *(int*)(p + 916) = 1;
        *(int*)(p + 920) = 0;
        *(int*)(p + 924) = 0;
        *(long*)(p + 928) = 0L;
        *(long*)(p + 936) = 0L;
        *(long*)(p + 944) = 0L;
        return result;
    }

    internal static void ApplyLocalizedControlsPass2(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps) {
        System.Reflection.PropertyInfo pi = null;
        string s = null;
        if (pLang == null) return;
        foreach (var map in maps) {
            object c = map.control;
            //设置控件字体
            pi = c.GetType().GetProperty("Font");
            if (pi != null) {
                pi.SetValue(c, pLang.GetFont(), null);
            }
            //设置控件文字
            s = pLang.GetStringFromXML(map.strID);
            if (s == "") continue;
            c.GetType().GetProperty("Text").SetValue(c, s, null);
        }
    }

    internal static void ApplyLocalizedControlsPass3(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps) {
        System.Reflection.PropertyInfo pi = null;
        string s = null;
        if (pLang == null) return;
        foreach (var map in maps) {
            object c = map.control;
            //设置控件字体
            pi = c.GetType().GetProperty("Font");
            if (pi != null) {
                pi.SetValue(c, pLang.GetFont(), null);
            }
            //设置控件文字
            s = pLang.GetStringFromXML(map.strID);
            if (s == "") continue;
            c.GetType().GetProperty("Text").SetValue(c, s, null);
        }
    }

    internal static void ApplyLocalizedControlsPass4(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps) {
        System.Reflection.PropertyInfo pi = null;
        string s = null;
        if (pLang == null) return;
        foreach (var map in maps) {
            object c = map.control;
            //设置控件字体
            pi = c.GetType().GetProperty("Font");
            if (pi != null) {
                pi.SetValue(c, pLang.GetFont(), null);
            }
            //设置控件文字
            s = pLang.GetStringFromXML(map.strID);
            if (s == "") continue;
            c.GetType().GetProperty("Text").SetValue(c, s, null);
        }
    }

    /// <summary>
    /// Divides by 1024 while the value is above 1024, stopping at TB (index 4). For example, 1536
    /// gives "1.50 KB", exactly 1024 stays "1024.00 Bytes", and negative input stays in Bytes.
    /// </summary>
    internal static string FormatBytesValueToString(long bytes) {
        float v = 0;
        uint i = 0;
        string[] units = null;

        units = new string[] { " Bytes", " KB", " MB", " GB", " TB" };

        //按字节大小转化
        i = 0;
        v = bytes;
        while (v > 1024) {
            v = v / 1024;
            i++;
            if (i == 4) break;
        }

        //格式化到小数点后2位
        return string.Format("{0:f2}", v) + units[i];
    }

    internal static unsafe CSocketForward.CALLBACK_TABLE* ClearCallbackTable(CSocketForward.CALLBACK_TABLE* result) {
        result->recvLogCallback = 0;
        result->sendLogCallback = 0;
        return result;
    }

    /// <summary>
    /// Addresses are IPv4 (family 2) in network byte order; -1 marks "no socket" and 0 "no thread",
    /// which StopSocketForward relies on.
    /// </summary>
    internal static unsafe CSocketForward* InitSocketForward(CSocketForward* result, sbyte* pListenIP, ushort listenPort, sbyte* pTargetIP, ushort targetPort, uint idleTimeoutSec) {
        ClearCallbackTable(&result->cb);
        InitializeCriticalSection(&result->mu);
        InitializeCriticalSection(&result->muSockets);
        result->sAddrListen.sin_addr.S_un.S_addr = inet_addr(pListenIP);
        result->sAddrListen.sin_family = 2;
        result->sAddrListen.sin_port = htons(listenPort);
        result->sAddrForward.sin_addr.S_un.S_addr = inet_addr(pTargetIP);
        result->sAddrForward.sin_family = 2;
        result->sAddrForward.sin_port = htons(targetPort);
        result->sClient = -1;
        result->hThread = 0;
        result->sLocal = -1;
        result->sForward = -1;
        result->idleTimeoutSec = idleTimeoutSec;
        result->pCtx = 0;
        return result;
    }

    /// <summary>
    /// Stops first, so that no thread still uses the critical sections when they are deleted.
    /// </summary>
    internal static unsafe void DestroySocketForward(CSocketForward* param) {
        StopSocketForward(param);
        DeleteCriticalSection(&param->mu);
        DeleteCriticalSection(&param->muSockets);
    }

    /// <summary>
    /// Shuts down all three sockets before waiting so that blocking calls on the worker thread
    /// return and it can exit. The thread waits at most 5000 ms, then the handles and sockets are
    /// closed either way.
    /// </summary>
    internal static unsafe uint StopSocketForward(CSocketForward* t) {
        EnterCriticalSection(&t->mu);
        if (t->sClient != -1) {
            shutdown((uint)t->sClient, 2);
        }
        if (t->sLocal != -1) {
            shutdown((uint)t->sLocal, 2);
        }
        if (t->sForward != -1) {
            shutdown((uint)t->sForward, 2);
        }
        if (t->hThread != 0) {
            WaitForSingleObject(t->hThread, 5000u);
            CloseHandle(t->hThread);
            // Sockets are closed only when a worker thread existed; with no thread, shutdown is
            // issued but the handles stay open.
            closesocket((uint)(t->sClient));
            closesocket((uint)(t->sForward));
            closesocket((uint)(t->sLocal));
            // Socket fields are reset under muSockets, so code holding that lock never sees a
            // socket that has been closed but not yet marked -1.
            EnterCriticalSection(&t->muSockets);
            t->sLocal = -1;
            t->sForward = -1;
            t->sClient = -1;
            LeaveCriticalSection(&t->muSockets);
            t->hThread = 0;
        }
        LeaveCriticalSection(&t->mu);
        return 0u;
    }

    /// <summary>
    /// Loops until all len bytes are sent, because send may accept fewer bytes than asked. Returns
    /// -1 on the first failure, even after some bytes went out; len of 0 or less returns 0 without
    /// sending.
    /// </summary>
    internal static unsafe int SendAllBytes(uint s, sbyte* buf, int len, int flags) {
        int sentTotal = 0, sentNum;
        while (sentTotal < len) {
            sentNum = send(s, buf + sentTotal, len - sentTotal, flags);
            if (sentNum == -1) {
                return -1;
            }
            sentTotal += sentNum;
        }
        return sentTotal;
    }
}
