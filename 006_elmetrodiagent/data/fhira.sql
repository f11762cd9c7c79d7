-- data/fhira.db: the agent's local database. Log: the table LogUtil (001) writes and the agent reads at start
-- (getlogmaxID) and in its log screen. TBIEF101 (notices) is created by the agent itself at start.
CREATE TABLE IF NOT EXISTS Log (id INTEGER PRIMARY KEY AUTOINCREMENT, date TEXT NOT NULL, level TEXT, logger TEXT, message TEXT);
