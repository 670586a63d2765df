def py_CdrEvent(dbHelper, webSubmit, strCdrEvent):
    # 字段顺序同 frmMain.AmiEvent_Cdr：AccountCode;AmaFlags;AnswerTime;Attributes;BillableSeconds;CallerId;Channel;DateReceived;
    # Destination;DestinationChannel;DestinationContext;Disposition;Duration;EndTime;LastApplication;LastData;Privilege;Server;
    # Source;Src;StartTime;Timestamp;UniqueId;UserField;IpPbxId;Reserve;Recordfile;HotlineResult
    arr = strCdrEvent.split(";")
    n = dbHelper.m_ExecuteNonQuery("INSERT INTO cdr (uniqueid, channel, src, dst, dcontext, disposition, duration, billsec, starttime, answertime, endtime, ippbxid, recordfile) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
        arr[22], arr[6], arr[18], arr[8], arr[10], arr[11], int(arr[12]), int(arr[4]), arr[20], arr[2], arr[13], arr[24], arr[26])
    return "cdr " + arr[22] + " saved " + str(n)
