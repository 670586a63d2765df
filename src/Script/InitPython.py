def py_InitPython(dbHelper, webSubmit):
    # 确保 cdr 表存在
    dbHelper.m_ExecuteNonQuery("CREATE TABLE IF NOT EXISTS cdr (id INT AUTO_INCREMENT PRIMARY KEY, uniqueid VARCHAR(64), channel VARCHAR(128), src VARCHAR(64), dst VARCHAR(64), dcontext VARCHAR(64), disposition VARCHAR(32), duration INT, billsec INT, starttime VARCHAR(32), answertime VARCHAR(32), endtime VARCHAR(32), ippbxid VARCHAR(32), recordfile VARCHAR(255))")
    return "Ok"
