-- Objects the EDS base classes (part 001, PostgreSQL) read:
--   cIsprofinMain.VratRok(sId, kodyKa_id)       cEDSKapitolaRok (a chapter's own EDS year; without one the
--                                                working year of _eGetRok, 003 db/eds.sql, applies)
--   cIsprofinMain.existujeRozpocetNeboBilance    _ExistujeBilance (existuje 'A' / 'N')
--   cZamekProgram.JeZamceno, JeZamcenoNavrhem    _eProgramZamek (the lock of a programme: a state function
--                                                code of 002, _eKodyFunkceStatu, locked by zamklUzivatel_ID)
--   cIsprofinMain.ZamknoutSchvalenaAkceUctem     parameter ZamknoutSchvalenaAkceUctem (cParametry)
-- The functions are called by their own name (IsDataComunication.GetTable tries that first) and are
-- written in plpgsql, so the tables of 002 and 003 they read need only exist when they run.
-- Run after the base schema (008 db/schema.sql). Safe to run again.

set client_min_messages = warning;

-- EDS year of a chapter (isp_KodyKa_id: _KodyKa.id)
create table if not exists dbo.cEDSKapitolaRok (
    id uuid primary key default gen_random_uuid(),
    isp_KodyKa_id uuid,
    rok int,
    deleted boolean default false,
    lastVersion int default 0
);
create unique index if not exists "IX_UNQ_cEDSKapitolaRok$isp_KodyKa_id" on dbo.cEDSKapitolaRok (isp_KodyKa_id);

-- Whether a project (Akce_ID) has rows of the budget (tabulka 'bilance': _eBilance); this database keeps
-- no other budget kinds ('rozpocet', 'prgbilance', 'prgrozpocet'), so they never exist.
create or replace function dbo._ExistujeBilance(Akce_ID text default null, tabulka text default null,
    sessionid uuid default null)
    returns table (existuje varchar)
    language plpgsql stable as $$
begin
    return query
    select (case when lower(_ExistujeBilance.tabulka) = 'bilance'
                  and exists (select 1 from dbo._eBilance b
                               where b.eProjekt_ID::text = lower(_ExistujeBilance.Akce_ID) and not b.deleted)
                 then 'A' else 'N' end)::varchar;
end $$;

-- Lock of a programme (eProgram_ID: the state function code) as cZamekProgram reads it: the locking user
-- (zamklUzivatel_ID, login), the code (kodFunkceStatu) and the number of the budget proposal it is in
-- (cislo; no proposal table here, so always ''). login and cislo are '' rather than null, as
-- cZamekProgram compares them with "".
create or replace function dbo._eProgramZamek(eProgram_ID text default null, sessionid uuid default null)
    returns table (zamklUzivatel_ID uuid, login varchar, kodFunkceStatu varchar, cislo varchar)
    language plpgsql stable as $$
begin
    return query
    select f.zamklUzivatel_ID, coalesce(u.login, '')::varchar, f.kod::varchar, ''::varchar
      from dbo._eKodyFunkceStatu f
      left join dbo.cUzivatel u on u.id = f.zamklUzivatel_ID
     where f.id::text = lower(_eProgramZamek.eProgram_ID);
end $$;

-- The account approved projects are locked to (cIsprofinMain.ZamknoutSchvalenaAkceUctem_ID looks the
-- login up in cUzivatel): the first user.
insert into dbo.cParametry (klic, hodnota, systemovy)
select 'ZamknoutSchvalenaAkceUctem', 'admin', true
 where not exists (select 1 from dbo.cParametry where klic = 'ZamknoutSchvalenaAkceUctem');
