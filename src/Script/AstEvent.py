def py_AstEvent(dbHelper, webSubmit, objEvent):
    return objEvent.GetType().Name + " " + str(getattr(objEvent, "Channel", ""))
