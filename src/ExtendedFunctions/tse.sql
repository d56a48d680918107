-- The table that DataBase.DBlogger writes into: id first (the insert gives '0', so the server
-- numbers the rows), then p0 to p11 in the order of the insert's parameters.
CREATE TABLE IF NOT EXISTS tse (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    p0 TEXT, p1 TEXT, p2 VARCHAR(10), p3 TEXT, p4 TEXT, p5 TEXT,
    p6 TEXT, p7 TEXT, p8 TEXT, p9 TEXT, p10 TEXT, p11 TEXT
);
