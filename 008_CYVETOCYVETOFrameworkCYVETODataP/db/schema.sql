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
create or replace function dbo.datediff(cast_data text, od timestamp, do_ timestamp) returns integer
    language sql immutable as $$
    select case lower(cast_data)
        when 'year' then extract(year from do_)::integer - extract(year from od)::integer
        when 'yy' then extract(year from do_)::integer - extract(year from od)::integer
        when 'month' then (extract(year from do_)::integer - extract(year from od)::integer) * 12
                          + extract(month from do_)::integer - extract(month from od)::integer
        when 'mm' then (extract(year from do_)::integer - extract(year from od)::integer) * 12
                       + extract(month from do_)::integer - extract(month from od)::integer
        when 'hour' then floor(extract(epoch from date_trunc('hour', do_) - date_trunc('hour', od)) / 3600)::integer
        when 'minute' then floor(extract(epoch from date_trunc('minute', do_) - date_trunc('minute', od)) / 60)::integer
        when 'second' then floor(extract(epoch from date_trunc('second', do_) - date_trunc('second', od)))::integer
        else do_::date - od::date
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

create table if not exists dbo.cHistoryGeneral (
    id uuid primary key default gen_random_uuid(),
    objekt varchar(200),
    idObjektu varchar(100),
    staraHodnota varchar(256),
    novaHodnota varchar(256),
    poradoveCisloZmeny integer,
    property varchar(200),
    casZmeny timestamp,
    casZapisu timestamp,
    userLogin varchar(100),
    userId varchar(100),
    userLoginZastupovany varchar(100),
    userIdZastupovany varchar(100),
    typZmeny integer
);

create table if not exists dbo.cDeletedRecords (
    id uuid primary key default gen_random_uuid(),
    datum timestamp,
    loginName varchar(100),
    sqlObjectName varchar(200),
    columnsString text,
    lastVersion integer not null default 0,
    deleted boolean not null default false
);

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

-- History: "values" is SQL text from SmallHistoricObject (rows joined with union all, columns:
-- idObjektu, staraHodnota, novaHodnota, poradoveCisloZmeny, property, casZmeny, casZapisu,
-- userLogin, userId, userLoginZastupovany, userIdZastupovany, typZmeny).
create or replace function dbo.dsp_cHistoryGeneralFill_insert("object" text, "values" text, sessionid uuid default null)
    returns void
    language plpgsql as $$
begin
    execute 'insert into dbo.cHistoryGeneral (objekt, idObjektu, staraHodnota, novaHodnota, poradoveCisloZmeny, property,'
         || ' casZmeny, casZapisu, userLogin, userId, userLoginZastupovany, userIdZastupovany, typZmeny)'
         || ' select $1, v.c1::text, v.c2::text, v.c3::text, v.c4::integer, v.c5::text, v.c6::timestamp, v.c7::timestamp,'
         || ' v.c8::text, v.c9::text, v.c10::text, v.c11::text, v.c12::integer'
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

-- ---------------------------------------------------------------------------------------------
-- First user: login admin, password admin (change it after the first login).
-- heslo = PasswordTools.GetHash(Password("admin").Hash, "admin")
-- ---------------------------------------------------------------------------------------------
insert into dbo.cUzivatel (login, heslo, jmeno, prijmeni, platnostOd)
select 'admin', '79 16 DB 0B 23 3B B4 69 B0 70 E7 EF B9 A7 8A EE', 'Správce', 'Aplikace', date '2000-01-01'
 where not exists (select 1 from dbo.cUzivatel where lower(login) = 'admin');
