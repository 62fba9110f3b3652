-- The ISP database Top20Isp.sdf: one row a provider, named by its mail domain.
CREATE TABLE ISP (
    Name TEXT PRIMARY KEY,
    IncomingServer TEXT NOT NULL,
    IncomingSecure INTEGER NOT NULL,
    IncomingProtocol TEXT NOT NULL,
    OutgoingServer TEXT NOT NULL,
    OutgoingSecure INTEGER NOT NULL,
    OutgoingProtocol TEXT NOT NULL,
    OutgoingAuth INTEGER NOT NULL
);
INSERT INTO ISP VALUES ('yahoo.com', 'imap.mail.yahoo.com', 1, 'IMAP4', 'smtp.mail.yahoo.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('aol.com', 'imap.aol.com', 1, 'IMAP4', 'smtp.aol.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('aim.com', 'imap.aol.com', 1, 'IMAP4', 'smtp.aol.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('gmail.com', 'imap.gmail.com', 1, 'IMAP4', 'smtp.gmail.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('googlemail.com', 'imap.gmail.com', 1, 'IMAP4', 'smtp.gmail.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('icloud.com', 'imap.mail.me.com', 1, 'IMAP4', 'smtp.mail.me.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('me.com', 'imap.mail.me.com', 1, 'IMAP4', 'smtp.mail.me.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('comcast.net', 'imap.comcast.net', 1, 'IMAP4', 'smtp.comcast.net', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('att.net', 'imap.mail.att.net', 1, 'IMAP4', 'smtp.mail.att.net', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('earthlink.net', 'pop.earthlink.net', 0, 'POP3', 'smtpauth.earthlink.net', 0, 'SMTP', 1);
INSERT INTO ISP VALUES ('gmx.com', 'imap.gmx.com', 1, 'IMAP4', 'mail.gmx.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('mail.com', 'imap.mail.com', 1, 'IMAP4', 'smtp.mail.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('zoho.com', 'imap.zoho.com', 1, 'IMAP4', 'smtp.zoho.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('yandex.com', 'imap.yandex.com', 1, 'IMAP4', 'smtp.yandex.com', 1, 'SMTP', 1);
INSERT INTO ISP VALUES ('fastmail.com', 'imap.fastmail.com', 1, 'IMAP4', 'smtp.fastmail.com', 1, 'SMTP', 1);
