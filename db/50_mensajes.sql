-- Group E: messages (MSG, CMSG, LMG, LMD, LMI, LMA).
-- A station's message (MSG, Inserta_Mensaje -> I9215) is kept in reg9215 with its state
-- ('P' pending) and the central office's answer, and is queued for the station in reg9005m,
-- the messages that LMA (C9005m_V) hands out and PMS (P9005n / B9005m, in 10_base.sql) marks read.

-- columns the callers send that 01_tables.sql lacks (ty_9215, I9215's parameters);
-- reg9005m.estacion_9005m, reg9005n and reg0201b.estacion_0201b come from 10_base.sql
alter table reg9215 add column if not exists estacion_9215 varchar;
alter table reg9215 add column if not exists creado_por_9215 varchar;
alter table reg9215 add column if not exists fecha_cre_9215 timestamp;

-- the station's last check-in (Graba_Estoy_Dentro: UERed, then IERed when no row was updated)
create table if not exists reg_ered (
    compania_ered varchar,
    estacion_ered varchar,
    fecha_ered    timestamp
);

-- I9215 compania, estacion, tipo_msg, fecha, realizacion, descr, repuesta, usuario
create or replace function i9215(p_compania varchar, p_estacion varchar, p_tipo_msg varchar, p_fecha timestamp,
                                 p_realizacion varchar, p_descr varchar, p_repuesta varchar, p_usuario varchar)
returns integer language plpgsql as $$
declare n integer;
begin
    insert into reg9215 (compania_9215, estacion_9215, tipo_msg_9215, fecha_9215, realizacion_9215, descr_9215,
                         repuesta_9215, creado_por_9215, fecha_cre_9215)
    values (p_compania, p_estacion, p_tipo_msg, p_fecha, p_realizacion, p_descr, p_repuesta, p_usuario, getdate());
    get diagnostics n = row_count;
    insert into reg9005m (compania_9005m, estacion_9005m, fecha_9005m, tipo_msg_9005m, descr_9005m)
    values (p_compania, p_estacion, p_fecha, p_tipo_msg, p_descr);
    return n;
end $$;

-- I9005m compania, estacion, fecha, tipo_msg, descr: a message queued for the station (LMA), e.g. the
-- notices of a provider inactivated (PagoServicio.actualiza_lectura_general_MSG_IR)
create or replace function i9005m(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_tipo_msg varchar,
                                  p_descr varchar)
returns integer language plpgsql as $$
declare n integer;
begin
    insert into reg9005m (compania_9005m, estacion_9005m, fecha_9005m, tipo_msg_9005m, descr_9005m)
    values (p_compania, p_estacion, p_fecha, p_tipo_msg, p_descr);
    get diagnostics n = row_count;
    return n;
end $$;

-- L9005_SE compania: the company's stations, to which a general message is queued
create or replace function l9005_se(p_compania varchar)
returns setof reg9005 language sql stable as $$
    select * from reg9005 where compania_9005 = p_compania order by estacion_9005
$$;

-- LMSG_ETF compania, estacion, tipo_msg, fecha: the station's message of that type at that date (CMSG)
create or replace function lmsg_etf(p_compania varchar, p_estacion varchar, p_tipo_msg varchar, p_fecha timestamp)
returns setof reg9215 language sql stable as $$
    select * from reg9215
     where compania_9215 = p_compania and estacion_9215 = p_estacion
       and tipo_msg_9215 = p_tipo_msg and fecha_9215 = p_fecha
$$;

-- LMSG_G compania: message groups (LMG)
create or replace function lmsg_g(p_compania varchar)
returns table (grupo_msg_9204 varchar, descr_9204 varchar, prioridad_9204 varchar) language sql stable as $$
    select g.grupo_msg_9204, g.descr_9204, g.prioridad_9204 from reg9204 g
     where g.compania_9204 = p_compania order by g.grupo_msg_9204
$$;

-- LMSG_D compania, grupo: the message types of a group (LMD)
create or replace function lmsg_d(p_compania varchar, p_grupo varchar)
returns table (tipo_msg_9203 varchar, descr_9203 varchar) language sql stable as $$
    select t.tipo_msg_9203, t.descr_9203 from reg9203 t
     where t.compania_9203 = p_compania and t.grupo_msg_9203 = p_grupo order by t.tipo_msg_9203
$$;

-- LMSG_I compania, estacion: the station's own messages, newest first, with state and answer (LMI)
create or replace function lmsg_i(p_compania varchar, p_estacion varchar)
returns table (tipo_msg_9215 varchar, fecha_9215 timestamp, descr_9215 varchar, realizacion_9215 varchar,
               repuesta_9215 varchar) language sql stable as $$
    select m.tipo_msg_9215, m.fecha_9215, m.descr_9215, m.realizacion_9215, m.repuesta_9215 from reg9215 m
     where m.compania_9215 = p_compania and m.estacion_9215 = p_estacion order by m.fecha_9215 desc
$$;

-- C9005m_V compania, estacion: the station's oldest message still to read (LMA)
create or replace function c9005m_v(p_compania varchar, p_estacion varchar)
returns table (fecha_9005m timestamp, tipo_msg_9005m varchar, descr_9005m varchar) language sql stable as $$
    select m.fecha_9005m, m.tipo_msg_9005m, m.descr_9005m from reg9005m m
     where m.compania_9005m = p_compania and m.estacion_9005m = p_estacion
     order by m.fecha_9005m limit 1
$$;

-- L0201b_F compania, estacion: the station's last connection settings request (I0201b, CUS);
-- LMA answers a day change when its date is not today's
create or replace function l0201b_f(p_compania varchar, p_estacion varchar)
returns table (ufecha_0201b timestamp) language sql stable as $$
    select b.ufecha_0201b from reg0201b b where b.compania_0201b = p_compania and b.estacion_0201b = p_estacion
$$;

-- UERed / IERed compania, estacion: the station's check-in time, updated or else inserted (LMA)
create or replace function uered(p_compania varchar, p_estacion varchar)
returns integer language plpgsql as $$
declare n integer;
begin
    update reg_ered set fecha_ered = getdate() where compania_ered = p_compania and estacion_ered = p_estacion;
    get diagnostics n = row_count;
    return n;
end $$;

create or replace function iered(p_compania varchar, p_estacion varchar)
returns integer language plpgsql as $$
declare n integer;
begin
    insert into reg_ered (compania_ered, estacion_ered, fecha_ered) values (p_compania, p_estacion, getdate());
    get diagnostics n = row_count;
    return n;
end $$;

-- message groups and their types (LMG, LMD); the type is what MSG sends as its second field
insert into reg9204 (compania_9204, grupo_msg_9204, descr_9204, prioridad_9204) values
    ('WELRATEC', '01', 'SOPORTE TECNICO', '1'),
    ('WELRATEC', '02', 'ADMINISTRACION', '2');
insert into reg9203 (compania_9203, tipo_msg_9203, descr_9203, prioridad_9203, grupo_msg_9203) values
    ('WELRATEC', '011', 'FALLA DE IMPRESORA', '1', '01'),
    ('WELRATEC', '012', 'SIN CONEXION', '1', '01'),
    ('WELRATEC', '021', 'SOLICITUD DE PAPEL', '2', '02');
