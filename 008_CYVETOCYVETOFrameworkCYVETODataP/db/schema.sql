-- Schema for PostgreSQL standing in for SQL Server (provider CYVETO.DBCore.DAO.UI.CYVETOSqlDataProvider).
-- Safe to run repeatedly (create ... if not exists / create or replace).
--
-- 1. What the SQL Server dialect in the code needs: schema dbo, functions getdate, isnull, len,
--    space, convert('type', value, style), datediff/dateadd('part', ...) (the provider rewrites
--    convert(type, ...) and datediff(day, ...) to these forms), type datetime, operator + for
--    strings, and comparing bit columns (boolean) with 0/1.
-- 2. The framework's own objects used at start-up: users (cUzivatel), sessions (cLogin,
--    dsp_cLogin_insert checks the login), user info (dsp_cUserInfo_select), rights
--    (dsp_cUserRights_select, cUzivatelPravo), object names (cObjekt), history (cHistoryGeneral,
--    dsp_cHistoryGeneralFill_insert), deleted records (cDeletedRecords), the date/number sample
--    (ZjistiNastaveniDatumuACisla).
--
-- Business objects: a table named after the object's SQLObjectName with an "id uuid" key is enough.
-- The provider calls a function dsp_<Object>_<select|insert|update|delete> when it exists, and
-- otherwise runs a generic select/insert/update/delete on table <Object> (parameters whose names
-- match columns become column values or filters; @where and @select are SQL text).
-- Unquoted names are folded to lower case, so the mixed-case names in the code (cUzivatel,
-- platnostOd, [hlavniUcet]) all match.

set client_min_messages = warning;

create schema if not exists dbo;

-- plain psql sessions find dbo first as well (the provider sets it in its connection string)
do $$ begin
    execute format('alter database %I set search_path = dbo, public', current_database());
end $$;

-- ---------------------------------------------------------------------------------------------
-- SQL Server built-ins
-- ---------------------------------------------------------------------------------------------
create or replace function dbo.getdate() returns timestamp
    language sql stable as $$ select localtimestamp $$;

create or replace function dbo.isnull(anycompatible, anycompatible) returns anycompatible
    language sql immutable as $$ select coalesce($1, $2) $$;

-- isnull(textColumn, '')
create or replace function dbo.isnull(text, text) returns text
    language sql immutable as $$ select coalesce($1, $2) $$;

-- isnull(bitColumn, 0)
create or replace function dbo.isnull(boolean, integer) returns boolean
    language sql immutable as $$ select coalesce($1, $2 <> 0) $$;

-- isnull(textColumn, 0), isnull(right(x, 5), 0): SQL Server converts to the number
create or replace function dbo.isnull(text, integer) returns integer
    language sql immutable as $$ select coalesce(nullif(trim($1), '')::integer, $2) $$;

-- LEN ignores trailing spaces
create or replace function dbo.len(text) returns integer
    language sql immutable as $$ select length(rtrim($1)) $$;

create or replace function dbo.space(integer) returns text
    language sql immutable as $$ select repeat(' ', greatest($1, 0)) $$;

-- convert(type, value[, style]) as text; the styles the code uses for dates
create or replace function dbo.convert(typ text, hodnota anyelement, styl integer default null) returns text
    language plpgsql stable as $$
begin
    if hodnota is null then
        return null;
    end if;
    if pg_typeof(hodnota) in ('timestamp without time zone'::regtype, 'timestamp with time zone'::regtype, 'date'::regtype) then
        return case styl
            when 23 then to_char(hodnota::timestamp, 'YYYY-MM-DD')
            when 102 then to_char(hodnota::timestamp, 'YYYY.MM.DD')
            when 104 then to_char(hodnota::timestamp, 'DD.MM.YYYY')
            when 108 then to_char(hodnota::timestamp, 'HH24:MI:SS')
            when 112 then to_char(hodnota::timestamp, 'YYYYMMDD')
            when 120 then to_char(hodnota::timestamp, 'YYYY-MM-DD HH24:MI:SS')
            when 121 then to_char(hodnota::timestamp, 'YYYY-MM-DD HH24:MI:SS.MS')
            else to_char(hodnota::timestamp, 'YYYY-MM-DD HH24:MI:SS')
        end;
    end if;
    return hodnota::text;
end $$;

-- datediff(part, od, do), dateadd(part, n, datum): the provider rewrites the bare part name to
-- text ('day'); like SQL Server, datediff counts crossed boundaries
-- (parameter names as in 003 db/eds.sql, which loads after this file and replaces it; a database set
-- up with the former names drops that version first)
do $$ begin
    if exists (select 1 from pg_proc p join pg_namespace n on n.oid = p.pronamespace
               where n.nspname = 'dbo' and p.proname = 'datediff' and p.proargnames[1] = 'cast_data') then
        drop function dbo.datediff(text, timestamp, timestamp);
    end if;
end $$;
create or replace function dbo.datediff(jednotka text, od timestamp, az timestamp) returns integer
    language sql immutable as $$
    select case lower(jednotka)
        when 'year' then extract(year from az)::integer - extract(year from od)::integer
        when 'yy' then extract(year from az)::integer - extract(year from od)::integer
        when 'month' then (extract(year from az)::integer - extract(year from od)::integer) * 12
                          + extract(month from az)::integer - extract(month from od)::integer
        when 'mm' then (extract(year from az)::integer - extract(year from od)::integer) * 12
                       + extract(month from az)::integer - extract(month from od)::integer
        when 'hour' then floor(extract(epoch from date_trunc('hour', az) - date_trunc('hour', od)) / 3600)::integer
        when 'minute' then floor(extract(epoch from date_trunc('minute', az) - date_trunc('minute', od)) / 60)::integer
        when 'second' then floor(extract(epoch from date_trunc('second', az) - date_trunc('second', od)))::integer
        else az::date - od::date
    end $$;

create or replace function dbo.dateadd(cast_data text, pocet integer, datum timestamp) returns timestamp
    language sql immutable as $$
    select datum + make_interval(
        years => case when lower(cast_data) in ('year', 'yy') then pocet else 0 end,
        months => case when lower(cast_data) in ('month', 'mm') then pocet else 0 end,
        days => case when lower(cast_data) in ('day', 'dd', 'd') then pocet else 0 end,
        hours => case when lower(cast_data) = 'hour' then pocet else 0 end,
        mins => case when lower(cast_data) = 'minute' then pocet else 0 end,
        secs => case when lower(cast_data) = 'second' then pocet else 0 end) $$;

-- cast(x as datetime)
do $$ begin
    if not exists (select 1 from pg_type t join pg_namespace n on n.oid = t.typnamespace where n.nspname = 'dbo' and t.typname = 'datetime') then
        create domain dbo.datetime as timestamp;
    end if;
end $$;

-- 'a' + 'b'
create or replace function dbo.scitani_textu(text, text) returns text
    language sql immutable as $$ select $1 || $2 $$;
do $$ begin
    if not exists (select 1 from pg_operator o join pg_namespace n on n.oid = o.oprnamespace
                   where n.nspname = 'dbo' and o.oprname = '+' and o.oprleft = 'text'::regtype and o.oprright = 'text'::regtype) then
        create operator dbo.+ (leftarg = text, rightarg = text, function = dbo.scitani_textu);
    end if;
end $$;

-- bitColumn = 1, bitColumn <> 0
create or replace function dbo.bool_rovno_int(boolean, integer) returns boolean
    language sql immutable as $$ select $1 = ($2 <> 0) $$;
create or replace function dbo.bool_nerovno_int(boolean, integer) returns boolean
    language sql immutable as $$ select $1 <> ($2 <> 0) $$;
do $$ begin
    if not exists (select 1 from pg_operator o join pg_namespace n on n.oid = o.oprnamespace
                   where n.nspname = 'dbo' and o.oprname = '=' and o.oprleft = 'boolean'::regtype and o.oprright = 'integer'::regtype) then
        create operator dbo.= (leftarg = boolean, rightarg = integer, function = dbo.bool_rovno_int);
    end if;
    if not exists (select 1 from pg_operator o join pg_namespace n on n.oid = o.oprnamespace
                   where n.nspname = 'dbo' and o.oprname = '<>' and o.oprleft = 'boolean'::regtype and o.oprright = 'integer'::regtype) then
        create operator dbo.<> (leftarg = boolean, rightarg = integer, function = dbo.bool_nerovno_int);
    end if;
end $$;

-- ---------------------------------------------------------------------------------------------
-- Framework objects
-- ---------------------------------------------------------------------------------------------
create table if not exists dbo.cUzivatel (
    id uuid primary key default gen_random_uuid(),
    login varchar(100) not null,
    heslo varchar(200),
    platnostOd timestamp,
    platnostDo timestamp,
    generalMail varchar(200),
    cStredisko_id uuid,
    titulPred varchar(50),
    cZamestnanec_id uuid,
    jmeno varchar(100),
    prijmeni varchar(100),
    titulZa varchar(50),
    osobniCislo varchar(50),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- one row per session; id is the session id
create table if not exists dbo.cLogin (
    id uuid primary key default gen_random_uuid(),
    cUzivatel_id uuid references dbo.cUzivatel(id),
    login varchar(100),
    heslo varchar(200),
    hesloOld varchar(200),
    trusted boolean not null default false,
    lastLogin timestamp,
    lastActivity timestamp,
    ldapRoles text
);

create table if not exists dbo.cObjekt (
    id uuid primary key default gen_random_uuid(),
    kodObjektu varchar(200) not null,
    popis varchar(500)
);

-- General history (objects without their own history table): the columns SmallHistoricItem reads
-- and writes (NactiItemZDataRow, NactiItemDoDataRow); "object" is the history name of the object
-- (SQLObjectNameForHistory). A table of the former layout (casZmeny, userLogin ...) is replaced.
do $$ begin
    if exists (select 1 from information_schema.columns
               where table_schema = 'dbo' and table_name = 'chistorygeneral' and column_name = 'caszmeny') then
        drop table dbo.cHistoryGeneral;
    end if;
end $$;

create table if not exists dbo.cHistoryGeneral (
    id uuid primary key default gen_random_uuid(),
    "object" varchar(200),
    idObjektu varchar(100),
    staraHodnota varchar(256),
    novaHodnota varchar(256),
    PoradoveCisloZmeny integer not null default 0,
    property varchar(200),
    cas timestamp,
    casZapisu timestamp default localtimestamp,
    poradi integer not null default 0,
    idUzivatel uuid,
    login varchar(100),
    loginZastupovanyUzivatel varchar(100),
    cUzivatel_id_zastupovany uuid,
    typZmeny integer
);
create index if not exists ix_cHistoryGeneral_idObjektu on dbo.cHistoryGeneral (idObjektu);

-- Changes of one object (id = the object's id, "object" = its history name), oldest first; with
-- vratMaxPoradoveCisloZmeny one row whose maxPoradoveCisloZmeny is the last change number (0 when
-- none; SmallHistoricObjectUtils.GetPosledniZmena).
create or replace function dbo.dsp_cHistoryGeneral_select(id text default null, uid text default null,
    sessionid uuid default null, "object" text default null, vratMaxPoradoveCisloZmeny boolean default null)
    returns table (id uuid, "object" varchar, idObjektu varchar, staraHodnota varchar, novaHodnota varchar,
        PoradoveCisloZmeny integer, property varchar, cas timestamp, casZapisu timestamp, poradi integer,
        idUzivatel uuid, login varchar, loginZastupovanyUzivatel varchar, cUzivatel_id_zastupovany uuid,
        typZmeny integer, maxPoradoveCisloZmeny integer)
    language sql stable as $$
    select null::uuid, null::varchar, null::varchar, null::varchar, null::varchar, null::integer, null::varchar,
           null::timestamp, null::timestamp, null::integer, null::uuid, null::varchar, null::varchar, null::uuid,
           null::integer, coalesce(max(h.PoradoveCisloZmeny), 0)::integer
      from dbo.cHistoryGeneral h
     where coalesce(dsp_cHistoryGeneral_select.vratMaxPoradoveCisloZmeny, false)
       and lower(h.idObjektu) = lower(coalesce(dsp_cHistoryGeneral_select.id, dsp_cHistoryGeneral_select.uid))
       and (dsp_cHistoryGeneral_select."object" is null or h."object" = dsp_cHistoryGeneral_select."object")
    having coalesce(dsp_cHistoryGeneral_select.vratMaxPoradoveCisloZmeny, false)
    union all
    select h.id, h."object", h.idObjektu, h.staraHodnota, h.novaHodnota, h.PoradoveCisloZmeny, h.property, h.cas,
           h.casZapisu, h.poradi, h.idUzivatel, h.login, h.loginZastupovanyUzivatel, h.cUzivatel_id_zastupovany,
           h.typZmeny, null::integer
      from dbo.cHistoryGeneral h
     where not coalesce(dsp_cHistoryGeneral_select.vratMaxPoradoveCisloZmeny, false)
       and lower(h.idObjektu) = lower(coalesce(dsp_cHistoryGeneral_select.id, dsp_cHistoryGeneral_select.uid))
       and (dsp_cHistoryGeneral_select."object" is null or h."object" = dsp_cHistoryGeneral_select."object")
    order by 8, 6
$$;

-- History of one record as the agendas show and print it (cHistoryShow: 004 AgendaIsprofinBase, 010
-- frmHistorieDoDetailu, ShowReport.TiskHistorie): the changes of record id kept under its history name (the
-- list's tableName, the print's "object"), in the order they were made; interniCas is when they were written.
create or replace function dbo.dsp_cHistoryShow_select(id text default null, uid text default null,
    sessionid uuid default null, tableName text default null, "object" text default null)
    returns table (id uuid, poradoveCisloZmeny integer, property varchar, staraHodnota varchar, novaHodnota varchar,
        interniCas timestamp, login varchar)
    language sql stable as $$
    select h.id, h.PoradoveCisloZmeny, h.property, h.staraHodnota, h.novaHodnota, h.casZapisu, h.login
      from dbo.cHistoryGeneral h
     where lower(h.idObjektu) = lower(coalesce(dsp_cHistoryShow_select.id, dsp_cHistoryShow_select.uid))
       and h."object" = coalesce(dsp_cHistoryShow_select.tableName, dsp_cHistoryShow_select."object", h."object")
     order by h.PoradoveCisloZmeny, h.poradi, h.casZapisu
$$;

-- Settings (006 cParametry: klic, hodnota, typ, systemovy, cModul_id; cParametrySingl reads the table)
create table if not exists dbo.cParametry (
    id uuid primary key default gen_random_uuid(),
    klic varchar(200),
    hodnota varchar(1000),
    typ varchar(50),
    systemovy boolean,
    cModul_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Mail settings (006 Security/EmailSender, SmallPop3Client: cParametry *Vypravna; 006 Mail/MailClient,
-- cWebMail, frmMail, frmShowError: cParametr OO GC), pointing at this machine. The logins, the
-- certificate of the signed mail and the time-stamp policy are left empty for the administrator
-- (an empty SMTP user sends without a login).
insert into dbo.cParametry (klic, hodnota, systemovy)
select v.klic, v.hodnota, true
  from (values ('SMTPServerVypravna', '127.0.0.1'),
               ('SMTPUzivatelVypravna', null),
               ('SMTPHesloVypravna', null),
               ('POP3ServerVypravna', '127.0.0.1'),
               ('POP3PortVypravna', '110'),
               ('POP3UzivatelVypravna', null),
               ('POP3HesloVypravna', null),
               ('dirElektronickaZnackaVypravna', null),
               ('adresaProCasoveRazitkoVypravna', 'http://127.0.0.1/'),
               ('loginProCasoveRazitkoVypravna', null),
               ('hesloProCasoveRazitkoVypravna', null),
               ('politikaProCasoveRazitkoVypravna', null)) v(klic, hodnota)
 where not exists (select 1 from dbo.cParametry p where p.klic = v.klic);

create table if not exists dbo.cParametr (
    id varchar(200) primary key,
    organizace varchar(10),
    modul varchar(10),
    key varchar(150),
    hodnota varchar(1000),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

insert into dbo.cParametr (id, organizace, modul, key, hodnota)
select 'OOGC' || v.key, 'OO', 'GC', v.key, v.hodnota
  from (values ('SMTPmailServer', '127.0.0.1'),
               ('DefaultMailReceiver', 'root@example.com')) v(key, hodnota)
 where not exists (select 1 from dbo.cParametr p where p.id = 'OOGC' || v.key);

create table if not exists dbo.cDeletedRecords (
    id uuid primary key default gen_random_uuid(),
    datum timestamp,
    loginName varchar(100),
    sqlObjectName varchar(200),
    columnsString text,
    lastVersion integer not null default 0,
    deleted boolean not null default false
);

-- Error log (006 cErrorLog, written by CYVETOError.ErrorLog for each error window; an error that
-- cannot be written titles its window "chybu nelze zalogovat").
create table if not exists dbo.cErrorLog (
    id uuid primary key default gen_random_uuid(),
    errorDateTime timestamp,
    pcName varchar(200),
    userName varchar(100),
    agenda varchar(500),
    className text,
    procName text,
    line integer,
    errorType varchar(500),
    errorMessage text,
    callStack text,
    sqlMessageNumber integer,
    sqlServer varchar(200),
    port varchar(50),
    sqlProcName varchar(500),
    session_id uuid,
    spid integer,
    sqlCommand text,
    osVersion varchar(500),
    hlUradovaHL text,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- State server (006 Sys/InnerState.cs, innerStateServerSingl): tables it keeps in memory, loads with
-- dsp_<table>_select and writes back every 20 s; the active users (cActiveUsersStack) and the
-- semaphores (NastavSemafor, ZjistiSemafor); its start is noted in the journal (adm_zurnal_insert).
create table if not exists dbo.stsAktivniUzivatel (
    id uuid primary key,
    login varchar(100),
    lastLogin timestamp,
    lastActivity timestamp,
    lastVersion integer not null default 0,
    active boolean,
    dbServerName varchar(200),
    dbName varchar(200),
    cUzivatel_id uuid,
    zamestnanec varchar(200),
    stredisko varchar(50),
    nazevStrediska varchar(200),
    domain varchar(100),
    computer varchar(100),
    username varchar(100)
);

create table if not exists dbo.cSemafor (
    id varchar(36) primary key,
    state varchar(1),
    note text,
    expiration timestamp
);

create table if not exists dbo.admZurnal (
    id uuid primary key default gen_random_uuid(),
    cas timestamp not null default localtimestamp,
    udalost varchar(200),
    parametry text,
    poznamka text
);

create or replace function dbo.adm_zurnal_insert(udalost text default null, parametry text default null,
    poznamka text default null, sessionid uuid default null)
    returns void
    language sql as $$
    insert into dbo.admZurnal (udalost, parametry, poznamka)
    values (adm_zurnal_insert.udalost, adm_zurnal_insert.parametry, adm_zurnal_insert.poznamka)
$$;

create or replace function dbo.dsp_StateTables_delete(sessionid uuid default null)
    returns void
    language sql as $$
    delete from dbo.stsAktivniUzivatel;
    delete from dbo.cSemafor;
$$;

-- Login: the client sends the login and GetHash(Password.Hash(password), login); a valid user
-- (not deleted, within platnostOd..platnostDo) gets a new session row, whose id is returned.
create or replace function dbo.dsp_cLogin_insert(login text, heslo text, hesloOld text default null,
    trusted boolean default false, lastLogin timestamp default null, lastActivity timestamp default null,
    ldapRoles text default null, sessionid uuid default null)
    returns table (id uuid)
    language plpgsql as $$
declare
    uzivatel uuid;
    novy uuid;
begin
    select u.id into uzivatel
      from dbo.cUzivatel u
     where lower(u.login) = lower(dsp_cLogin_insert.login)
       and (coalesce(dsp_cLogin_insert.trusted, false) or u.heslo = dsp_cLogin_insert.heslo)
       and not u.deleted
       and (u.platnostOd is null or u.platnostOd <= localtimestamp)
       and (u.platnostDo is null or u.platnostDo >= localtimestamp);
    if uzivatel is null then
        raise exception 'Neplatné přihlašovací jméno nebo heslo.';
    end if;
    insert into dbo.cLogin (cUzivatel_id, login, heslo, hesloOld, trusted, lastLogin, lastActivity, ldapRoles)
    values (uzivatel, dsp_cLogin_insert.login, dsp_cLogin_insert.heslo, dsp_cLogin_insert.hesloOld,
            coalesce(dsp_cLogin_insert.trusted, false), coalesce(dsp_cLogin_insert.lastLogin, localtimestamp),
            coalesce(dsp_cLogin_insert.lastActivity, localtimestamp), dsp_cLogin_insert.ldapRoles)
    returning cLogin.id into novy;
    return query select novy;
end $$;

-- User of a session (id = session id); "where" only selects the client ("C") or server ("B")
-- variant, which return the same columns here.
create or replace function dbo.dsp_cUserInfo_select(id uuid default null, sessionid uuid default null, "where" text default null)
    returns table (cUzivatel_id uuid, login varchar, cUtvar_id uuid, cStredisko_id uuid, cZamestnanec_id uuid,
        jmenoZamestnance varchar, cisloStrediska varchar, nazevStrediska varchar, kodUtvaru varchar,
        nazevUtvaru varchar, nazevOrganizace varchar, uliceUtvaru varchar, nazevObceUtvaru varchar,
        PSCUtvaru varchar, statUtvaru varchar, ICO varchar, DIC varchar, cUzel_id uuid, cisUzlu varchar,
        hlavniUtvar_id uuid, hlavniStredisko_id uuid, cUcetniRok_id uuid, ucetniRok varchar,
        isUcetniRokAktual boolean, verze varchar, cUzivatel_id_zastup uuid, login_zastup varchar)
    language sql stable as $$
    select u.id, u.login::varchar, null::uuid, u.cStredisko_id, u.cZamestnanec_id,
           trim(coalesce(u.jmeno, '') || ' ' || coalesce(u.prijmeni, ''))::varchar, null::varchar, null::varchar, null::varchar,
           null::varchar, null::varchar, null::varchar, null::varchar,
           null::varchar, null::varchar, null::varchar, null::varchar, null::uuid, null::varchar,
           null::uuid, null::uuid, null::uuid, to_char(localtimestamp, 'YYYY')::varchar,
           true, '1.0'::varchar, null::uuid, null::varchar
      from dbo.cLogin l
      join dbo.cUzivatel u on u.id = l.cUzivatel_id
     where l.id = coalesce(dsp_cUserInfo_select.id, dsp_cUserInfo_select.sessionid)
$$;

-- Visibility cache of a user, built at each login (InnerSession.GenerateCache): one row per user with
-- the substitution, roles and trust the session was opened with; cViditelnostCacheDuplicity lists a
-- user's rows (more than one = duplicates, then dsp_cViditelnostCacheUChange_delete and a rebuild).
create table if not exists dbo.cViditelnostCache (
    id uuid primary key default gen_random_uuid(),
    cUzivatel_id uuid not null,
    cUzivatel_id_zastup uuid,
    zastupMixed boolean not null default false,
    ldapRoles text,
    trusted boolean not null default false,
    vytvoreno timestamp not null default localtimestamp
);

create or replace view dbo.cViditelnostCacheDuplicity as
    select c.cUzivatel_id as id, c.id as cViditelnostCache_id, c.vytvoreno from dbo.cViditelnostCache c;

create or replace function dbo.dsp_cViditelnostCacheUChange_delete(id text default null, sessionid uuid default null)
    returns void
    language sql as $$
    delete from dbo.cViditelnostCache where cUzivatel_id::text = lower(dsp_cViditelnostCacheUChange_delete.id)
$$;

create or replace function dbo.dsp_cProcessCacheUChange(id text default null, sessionid uuid default null,
    ldapRoles text default null, trusted boolean default null, zastupMixed boolean default null,
    cUzivatel_id_zastup text default null)
    returns void
    language plpgsql as $$
begin
    if nullif(dsp_cProcessCacheUChange.id, '') is null then
        return;
    end if;
    delete from dbo.cViditelnostCache where cUzivatel_id = dsp_cProcessCacheUChange.id::uuid;
    insert into dbo.cViditelnostCache (cUzivatel_id, cUzivatel_id_zastup, zastupMixed, ldapRoles, trusted)
    values (dsp_cProcessCacheUChange.id::uuid, nullif(dsp_cProcessCacheUChange.cUzivatel_id_zastup, '')::uuid,
            coalesce(dsp_cProcessCacheUChange.zastupMixed, false), dsp_cProcessCacheUChange.ldapRoles,
            coalesce(dsp_cProcessCacheUChange.trusted, false));
end $$;

-- History: "values" is SQL text from SmallHistoricObject (rows joined with union all, columns:
-- idObjektu, staraHodnota, novaHodnota, PoradoveCisloZmeny, property, cas, casZapisu,
-- login, idUzivatel, loginZastupovanyUzivatel, cUzivatel_id_zastupovany, typZmeny).
create or replace function dbo.dsp_cHistoryGeneralFill_insert("object" text, "values" text, sessionid uuid default null)
    returns void
    language plpgsql as $$
begin
    execute 'insert into dbo.cHistoryGeneral ("object", idObjektu, staraHodnota, novaHodnota, PoradoveCisloZmeny, property,'
         || ' cas, casZapisu, login, idUzivatel, loginZastupovanyUzivatel, cUzivatel_id_zastupovany, typZmeny)'
         || ' select $1, v.c1::text, v.c2::text, v.c3::text, v.c4::integer, v.c5::text, v.c6::timestamp, v.c7::timestamp,'
         || ' v.c8::text, v.c9::uuid, v.c10::text, v.c11::uuid, v.c12::integer'
         || ' from (' || "values" || ') as v(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12)'
    using "object";
end $$;

-- Rights (AccessRights): rows guid = <SQLObjectName>_<property or action>, typPristupu R/W/D,
-- us U (user) or S. Every logged-in user may write every column of every table in dbo, except
-- where cUzivatelPravo holds rows for that key (e.g. a D row denies it).
create table if not exists dbo.cUzivatelPravo (
    id uuid primary key default gen_random_uuid(),
    cUzivatel_id uuid not null references dbo.cUzivatel(id),
    guid varchar(300) not null,
    typPristupu varchar(1) not null,
    us "char" not null default 'U',
    podminky text
);

create or replace function dbo.dsp_cUserRights_select(id text default null, sessionid uuid default null, "where" text default null)
    returns table (guid varchar, typPristupu varchar, us "char", podminky text)
    language sql stable as $$
    with uzivatel as (
        select l.cUzivatel_id from dbo.cLogin l
         where l.id = coalesce(dsp_cUserRights_select.sessionid, nullif(dsp_cUserRights_select.id, '')::uuid)
    ), vyslovna as (
        select p.guid, p.typPristupu, p.us, p.podminky
          from dbo.cUzivatelPravo p join uzivatel u on u.cUzivatel_id = p.cUzivatel_id
    ), odvozena as (
        select distinct (c.relname || '_' || a.attname)::varchar as guid, 'W'::varchar as typPristupu, 'U'::"char" as us, null::text as podminky
          from pg_class c
          join pg_namespace n on n.oid = c.relnamespace
          join pg_attribute a on a.attrelid = c.oid
         where n.nspname = 'dbo' and c.relkind in ('r', 'v', 'p') and a.attnum > 0 and not a.attisdropped
           and exists (select 1 from uzivatel)
    )
    select v.guid, v.typPristupu, v.us, v.podminky from vyslovna v
     where dsp_cUserRights_select."where" is null or lower(v.guid) like lower(dsp_cUserRights_select."where") || '\_%'
    union all
    select o.guid, o.typPristupu, o.us, o.podminky from odvozena o
     where not exists (select 1 from vyslovna v where lower(v.guid) = lower(o.guid))
       and (dsp_cUserRights_select."where" is null or lower(o.guid) like lower(dsp_cUserRights_select."where") || '\_%')
$$;

create or replace function dbo.dsp_cUserRightsForObject_select(id text default null, sessionid uuid default null, "where" text default null)
    returns table (guid varchar, typPristupu varchar, us "char", podminky text)
    language sql stable as $$
    select * from dbo.dsp_cUserRights_select(dsp_cUserRightsForObject_select.id, dsp_cUserRightsForObject_select.sessionid,
                                             dsp_cUserRightsForObject_select."where")
$$;

-- no shared rights cache: AccessRights then reads dsp_cUserRights_select
create or replace function dbo.dsp_cRightsCacheGuidForUser_select(id text default null, sessionid uuid default null)
    returns table (guid uuid)
    language sql stable as $$ select null::uuid where false $$;

-- substitutes (zastupovani) of an employee: none are recorded
create or replace function dbo.dsp_cZamestnanecZastupce_select(id text default null, sessionid uuid default null,
    "where" text default null, pouzeDnes boolean default null)
    returns table (cUzivatel_id uuid, osobniCislo varchar, titulPred varchar, jmeno varchar, prijmeni varchar, titulZa varchar)
    language sql stable as $$ select null::uuid, null::varchar, null::varchar, null::varchar, null::varchar, null::varchar where false $$;

-- Password check (cOverHesloSingl.zkontroluj): the user's row when login and password hash match.
create or replace function dbo.dsp_cOverHeslo_select(id text default null, sessionid uuid default null,
    login text default null, heslo text default null)
    returns table (id uuid, login varchar)
    language sql stable as $$
    select u.id, u.login from dbo.cUzivatel u
     where lower(u.login) = lower(dsp_cOverHeslo_select.login) and u.heslo = dsp_cOverHeslo_select.heslo
       and (nullif(dsp_cOverHeslo_select.id, '') is null or u.id::text = lower(dsp_cOverHeslo_select.id))
$$;

-- Sample values from which the client reads the server's date layout and decimal separator
-- (MainMdiContainer: datum1 has 31 and 12, datum2 2003, 01 and 07, PI the separator after "92").
create or replace function dbo.ZjistiNastaveniDatumuACisla(sessionid uuid default null)
    returns table (datum1 timestamp, datum2 timestamp, PI numeric)
    language sql immutable as $$ select timestamp '2003-12-31', timestamp '2003-01-07', 92.5::numeric $$;

-- User settings kept in the database (006 cXmlConfig_New / cXmlConfig_NewSingl; read at login
-- through AvClientUserConfigSingl): one value per user, computer (pcname, null = any) and key.
create table if not exists dbo.cXmlConfig (
    id uuid primary key default gen_random_uuid(),
    cUzivatel_id uuid,
    pcname varchar(100),
    kod varchar(500),
    hodnota text,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create unique index if not exists "IX_UNQ_cXmlConfig$cUzivatel_id$kod$pcname"
    on dbo.cXmlConfig (cUzivatel_id, kod, pcname) nulls not distinct;

-- Messages to users (006 Servis cZpravaInfo, cZpravaInfoUzivatel; after login IZServe.NoveZpravy
-- shows the unread ones of the session's user with the sender's login and names, those of the
-- user cZpravaInfo.cUzivatel_id).
create table if not exists dbo.cZpravaInfo (
    id uuid primary key default gen_random_uuid(),
    telo text,
    vytvoreno timestamp,
    odeslano timestamp,
    platnostdo timestamp,
    cUzivatel_id uuid,
    odlogin varchar(100),
    odjmeno varchar(100),
    odprijmeni varchar(100),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cZpravaInfoUzivatel (
    id uuid primary key default gen_random_uuid(),
    cUzivatel_id uuid,
    cZpravaInfo_id uuid,
    precteno timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create or replace view dbo.vZpravaInfoUzivatel as
    select z.id, z.cUzivatel_id, z.cZpravaInfo_id, z.precteno, z.deleted, z.lastVersion,
           u.login, u.jmeno, u.prijmeni
      from dbo.cZpravaInfoUzivatel z left join dbo.cZpravaInfo i on i.id = z.cZpravaInfo_id
      left join dbo.cUzivatel u on u.id = i.cUzivatel_id;
create or replace function dbo.dsp_cZpravaInfoUzivatel_select(id text default null, sessionid uuid default null,
    "where" text default null)
    returns setof dbo.vZpravaInfoUzivatel
    language plpgsql stable as $$
begin
    return query execute
        'select * from dbo.vZpravaInfoUzivatel
          where not deleted
            and (id::text = lower($1)
                 or ($1 is null and cUzivatel_id = (select l.cUzivatel_id from dbo.cLogin l where l.id = $2)))'
        || coalesce(' and (' || nullif(dsp_cZpravaInfoUzivatel_select."where", '') || ')', '')
        using dsp_cZpravaInfoUzivatel_select.id, dsp_cZpravaInfoUzivatel_select.sessionid;
end $$;

-- Report tree of the SESTAVY agenda (010 Sestavy/AgendaSestavy lists id, idParent, popisek,
-- imgIndex, IDproc; 006 Sestavy/DefiniceSestavy loads one report definition).
create table if not exists dbo.cSestavySeznamAgenda (
    id uuid primary key default gen_random_uuid(),
    kod varchar(50),
    idParent uuid,
    text varchar(500),
    popisek varchar(500),
    imgIndex integer not null default 0,
    pathRpt varchar(500),
    uzivatelskyText text,
    IDproc varchar(200),
    obecnaSestava boolean not null default false,
    portrait boolean not null default true,
    cisloSestavy varchar(50),
    posilatParametr boolean not null default false,
    oIDoplnSestavuDllName varchar(200),
    oIDoplnSestavuClassName varchar(200),
    cSestavySeznam_id_filter uuid,
    userDefined boolean not null default false,
    sideProcesing char(1),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Columns of a report's filter and sort tabs (006 Sestavy/cDefiniceSestavySingl reads them by
-- cSestavySeznam_id): a filter column names its control by assembly (AssemblyName) and class
-- (ClassName, created with the comma-separated "parameters"); a sort column only its name.
create table if not exists dbo.cSestavyDefiniceSloupcu (
    id uuid primary key default gen_random_uuid(),
    cSestavySeznam_id uuid,
    JmenoVDatabazi varchar(200),
    UzivatelskeJmeno varchar(200),
    AssemblyName varchar(200),
    ClassName varchar(200),
    povinne boolean not null default false,
    doAdditionalParams boolean not null default false,
    parameters varchar(500),
    dalsiWhere text
);
create table if not exists dbo.cSestavyDefiniceSloupcuSort (
    id uuid primary key default gen_random_uuid(),
    cSestavySeznam_id uuid,
    JmenoVDatabazi varchar(200),
    UzivatelskeJmeno varchar(200)
);

-- The own organisation in a report's header (010 frmReports): the name of the session's cost
-- centre (id = its cStredisko_id; the table comes with 007 db/pokladna.sql).
create or replace function dbo.dsp_cOrganizaceToPrint_select(id text default null, sessionid uuid default null)
    returns table (uplnyNazevUtvaru varchar)
    language plpgsql stable as $$
begin
    return query execute 'select s.nazev::varchar from dbo.cStredisko s where s.id::text = lower($1)'
        using dsp_cOrganizaceToPrint_select.id;
end $$;

-- Reports of the SESTAVY agenda under "Správa aplikace": SE01 the users (a general report, sorted
-- on its sort tab; data from the view vSestavaUzivatele, without the password hashes), SE02 the
-- logged errors (cErrorLog). The templates (SablonyRPT) come with 006 Sestavy.
create or replace view dbo.vSestavaUzivatele as
    select login, titulPred, jmeno, prijmeni, titulZa, osobniCislo, generalMail, platnostOd, platnostDo
      from dbo.cUzivatel where not deleted;
insert into dbo.cSestavySeznamAgenda (id, kod, popisek, text)
select 'a3c1e5a0-5e00-4c00-8000-000000000001', 'SE', 'Správa aplikace', 'Správa aplikace'
 where not exists (select 1 from dbo.cSestavySeznamAgenda where id = 'a3c1e5a0-5e00-4c00-8000-000000000001');
insert into dbo.cSestavySeznamAgenda (id, kod, idParent, popisek, text, IDproc, obecnaSestava, pathRpt, cisloSestavy)
select v.id::uuid, 'SE', 'a3c1e5a0-5e00-4c00-8000-000000000001', v.popisek, v.popisek, v.proc, v.obecna, v.rpt, v.cislo
  from (values ('a3c1e5a0-5e00-4c00-8000-000000000002', 'Seznam uživatelů', 'vSestavaUzivatele', true, 'SE01.rpt', 'SE01'),
               ('a3c1e5a0-5e00-4c00-8000-000000000003', 'Chybová hlášení', 'cErrorLog', false, 'SE02.rpt', 'SE02'))
       as v (id, popisek, proc, obecna, rpt, cislo)
 where not exists (select 1 from dbo.cSestavySeznamAgenda a where a.id = v.id::uuid);
insert into dbo.cSestavyDefiniceSloupcuSort (cSestavySeznam_id, JmenoVDatabazi, UzivatelskeJmeno)
select 'a3c1e5a0-5e00-4c00-8000-000000000002', v.sloupec, v.popis
  from (values ('prijmeni', 'Příjmení'), ('login', 'Přihlašovací jméno')) as v (sloupec, popis)
 where not exists (select 1 from dbo.cSestavyDefiniceSloupcuSort s
                    where s.cSestavySeznam_id = 'a3c1e5a0-5e00-4c00-8000-000000000002' and s.JmenoVDatabazi = v.sloupec);

-- Versions (006 VersionInfo, MainMdiContainer status bar and About): the database version and
-- the version of a named object of a type (e.g. name LanbeVan, type_object Aplikace).
create table if not exists dbo.adm_version_number (
    id uuid primary key default gen_random_uuid(),
    verze varchar(50)
);
insert into dbo.adm_version_number (verze) select '1' where not exists (select 1 from dbo.adm_version_number);
create table if not exists dbo.adm_Objects_version (
    id uuid primary key default gen_random_uuid(),
    name varchar(200),
    type_object varchar(50),
    version varchar(50)
);
-- the application's row (MainMdiContainer status bar "Verze:", About: name LanbeVan, type Aplikace)
insert into dbo.adm_Objects_version (name, type_object, version)
select 'LanbeVan', 'Aplikace', '1.0'
 where not exists (select 1 from dbo.adm_Objects_version where name = 'LanbeVan' and type_object = 'Aplikace');
-- The scripts the database was built with (006 cVersionInfoSingl, About): this schema is script 1.
create table if not exists dbo.adm_DB_version (
    id uuid primary key default gen_random_uuid(),
    sequence integer,
    version varchar(50),
    created timestamp default localtimestamp,
    created_by varchar(100) default current_user
);
insert into dbo.adm_DB_version (sequence, version) select 1, '1' where not exists (select 1 from dbo.adm_DB_version);

-- Database diagnostics (006 cDBDiagnostikaSingl, About › Provést diagnostiku): the results of the last
-- run; with pregenerovat the run is made again: a row for each table of dbo without a primary key
-- (barvime 5, a warning) and one with the database's name, table count and size.
create table if not exists dbo.cDBAVMEdiagnostika (
    id uuid primary key default gen_random_uuid(),
    message text,
    nurSo varchar(200),
    barvime varchar(10),
    posledniAktualizace timestamp
);
create or replace function dbo.dsp_cDBAVMEdiagnostika_select(pregenerovat boolean default false, sessionid uuid default null)
    returns table (message text, nurSo varchar, barvime varchar, posledniAktualizace timestamp)
    language plpgsql as $$
begin
    if pregenerovat then
        delete from dbo.cDBAVMEdiagnostika;
        insert into dbo.cDBAVMEdiagnostika (message, nurSo, barvime, posledniAktualizace)
        select 'Tabulka ' || c.relname || ' nemá primární klíč.', c.relname, '5', localtimestamp
          from pg_class c join pg_namespace n on n.oid = c.relnamespace
         where n.nspname = 'dbo' and c.relkind = 'r'
           and not exists (select 1 from pg_constraint k where k.conrelid = c.oid and k.contype = 'p');
        insert into dbo.cDBAVMEdiagnostika (message, nurSo, barvime, posledniAktualizace)
        select 'Databáze ' || current_database() || ': ' || count(*) || ' tabulek, velikost '
               || pg_size_pretty(pg_database_size(current_database())) || '.', current_database(), '0', localtimestamp
          from pg_class c join pg_namespace n on n.oid = c.relnamespace
         where n.nspname = 'dbo' and c.relkind = 'r';
    end if;
    return query select d.message, d.nurSo, d.barvime, d.posledniAktualizace
                   from dbo.cDBAVMEdiagnostika d order by d.barvime desc, d.message;
end $$;

-- Password change (010 FrmChangePassword, 006 cPassword): the user's login and password hash.
create or replace view dbo.cPassword as
    select id, login, heslo, deleted, lastVersion from dbo.cUzivatel;
-- Its changes (SQLObjectNameOfHistory cPasswordHistorie): the columns of the general history;
-- the changes of one user (id = the user's id), oldest first.
create table if not exists dbo.cPasswordHistorie (like dbo.cHistoryGeneral including all);
create or replace function dbo.dsp_cPasswordHistorie_select(id text default null, sessionid uuid default null)
    returns setof dbo.cPasswordHistorie
    language sql stable as $$
    select * from dbo.cPasswordHistorie h
     where lower(h.idObjektu) = lower(dsp_cPasswordHistorie_select.id)
     order by h.cas, h.PoradoveCisloZmeny
$$;

-- ---------------------------------------------------------------------------------------------
-- First user: login admin, password admin (change it after the first login).
-- heslo = PasswordTools.GetHash(Password("admin").Hash, "admin")
-- ---------------------------------------------------------------------------------------------
insert into dbo.cUzivatel (login, heslo, jmeno, prijmeni, platnostOd)
select 'admin', '79 16 DB 0B 23 3B B4 69 B0 70 E7 EF B9 A7 8A EE', 'Správce', 'Aplikace', date '2000-01-01'
 where not exists (select 1 from dbo.cUzivatel where lower(login) = 'admin');
